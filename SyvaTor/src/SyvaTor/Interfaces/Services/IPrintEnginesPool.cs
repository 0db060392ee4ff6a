/*
 * Contract for a pool of print engines of one EngineType with a Limit: WaitNext hands out an item
 * under a name, with an optional timeout and cancellation, and other members push printers and
 * settings to the engines or stop them all.
 */
using System.Threading;
using SyvaTor.Enums;
using SyvaTor.Interfaces.Entities;
using SyvaTor.Structures;
using SyvaTor.QuaneTra;

namespace SyvaTor.Interfaces.Services
{
    public interface IPrintEnginesPool
    {
        EngineType Type { get; }

        int Limit { get; }

        IPrintEngineItem WaitNext(string name, int? timeout = null, CancellationToken token = default(CancellationToken));

        void SynchronizePrinters(PrintEngine engine);

        void SynchronizeSettings(OptionsModel options);

        void ForceEnginesStop();
    }
}
