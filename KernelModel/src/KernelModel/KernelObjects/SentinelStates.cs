using System;

namespace KernelModel.KernelObjects
{
        /// <summary>
        /// Initialize is 0x3, the same bits as Stopped | Started, so a HasFlag test for either of
        /// them also matches Initialize.
        /// </summary>
        [Flags]
        public enum SentinelStates : int
        {
            /// <summary>
            /// Threads are stopped, but applications are still alive (history available etc.)
            /// </summary>
            Stopped = 0x1,
            /// <summary>
            /// Threads are started, apps are streaming history etc.
            /// </summary>
            Started = 0x2,
            /// <summary>
            /// Threads are started, but we are analysing, are stopping or starting apps
            /// </summary>
            Initialize = 0x3,
            /// <summary>
            /// No live data, but we are analysing for example export
            /// </summary>
            Analysing = 0x4,
            /// <summary>
            /// No live Data, but analysing for example export, xprofile
            /// </summary>
            Waiting = Analysing << 1,
            /// <summary>
            /// Each state doubles the last bit: Waiting 0x8, Construction 0x10, Error 0x20.
            /// </summary>
            Construction = Waiting << 1,
            Error = Construction << 1
        }
}
