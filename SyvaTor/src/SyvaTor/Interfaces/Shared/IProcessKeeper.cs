/*
 * Combines an AssociatedProcess with the dispose-state and OnDispose contracts.
 */
using System;
using System.Diagnostics;

namespace SyvaTor.Interfaces.Shared
{
    public interface IProcessKeeper : IDisposable, IDisposeIndication, IDisposeNotification
    {
        Process AssociatedProcess { get; }
    }
}
