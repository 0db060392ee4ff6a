/*
 * Exposes an OnDispose event that callers can subscribe to.
 */
using System;

namespace SyvaTor.Interfaces.Shared
{
    public interface IDisposeNotification
    {
        event EventHandler OnDispose;
    }
}
