/*
 * Contract for a disposable handle on one print engine of a given EngineType, which also reports
 * when it was created and last used.
 */
using System;
using SyvaTor.Enums;
using SyvaTor.Interfaces.Shared;
using SyvaTor.QuaneTra;

namespace SyvaTor.Interfaces.Entities
{
    public interface IPrintEngineItem : IDisposable, IDisposeIndication
    {
        EngineType Type { get; }

        DateTime CreationTime { get; }

        DateTime LastUsedTime { get; }

        PrintEngine Engine { get; }
    }
}
