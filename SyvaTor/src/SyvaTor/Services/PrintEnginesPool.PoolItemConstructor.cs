using System;
using System.Collections.Generic;
using SyvaTor.QuaneTra;

using Timer = System.Timers.Timer;

namespace SyvaTor.Services
{
    public partial class PrintEnginesPool
    {
        public partial class InternalPoolItem
        {
            // The trace category of the work done on the engine's open document.
            private const string DocumentContext = nameof(DocumentContext);

            /// <summary>
            /// Takes the engine into the pool: its open label is closed every closeLabelInterval ms
            /// and the engine disposed after disposeEngineInterval ms (0: never); when the engine
            /// is disposed the item leaves the pool.
            /// </summary>
            public InternalPoolItem(PrintEnginesPool owner, PrintEngine engine, int closeLabelInterval, int disposeEngineInterval)
            {
                _lock = new object();
                _delayedCommands = new HashSet<Action>();
                Owner = owner;
                Engine = engine;
                CreationTime = LastUsedTime = DateTime.Now;

                if (closeLabelInterval > 0)
                {
                    _closeLabelTimer = new Timer(closeLabelInterval);
                    _closeLabelTimer.Elapsed += OnCloseLabelTimerElapsed;
                    _closeLabelTimer.Start();
                }
                if (disposeEngineInterval > 0)
                {
                    _disposeEngineTimer = new Timer(disposeEngineInterval);
                    _disposeEngineTimer.Elapsed += OnDisposeEngineTimerElapsed;
                    _disposeEngineTimer.Start();
                }

                Engine.OnDispose += OnEngineDisposed;
            }
        }
    }
}
