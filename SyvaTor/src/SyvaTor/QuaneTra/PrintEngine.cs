using System;
using SyvaTor.Enums;
using SyvaTor.Interfaces.Shared;

namespace SyvaTor.QuaneTra
{
    /// <summary>
    /// One engine as the pools hand it out: the engine manager, with the print mode and the
    /// PDF print of a job, a printer system kept for the default printer, and a dispose that
    /// quits the engine once and tells the pool.
    /// </summary>
    public class PrintEngine : QuaneTraEngineManager, IDisposable, IDisposeIndication, IDisposeNotification
    {
        private PrinterSystem _cachedPrinterSystem;
        private PrintMode _printMode = PrintMode.Direct;

        public PrintEngine(bool isDotOrLppaStudio, bool isForTktx, bool isSdpFeatureAvailable, bool isPdfFeatureAvailable)
            : base(isDotOrLppaStudio, isForTktx, isSdpFeatureAvailable)
        {
            IsPdfFeatureAvailable = isPdfFeatureAvailable;
        }

        /// <summary>
        /// Starts on an engine object already handed out by the engine's handshake.
        /// </summary>
        private PrintEngine(DispatchUtility.IDispatch engine, bool isDotOrLppaStudio, bool isForTktx, bool isSdpFeatureAvailable, bool isPdfFeatureAvailable)
            : base(engine, isDotOrLppaStudio, isForTktx, isSdpFeatureAvailable)
        {
            IsPdfFeatureAvailable = isPdfFeatureAvailable;
        }

        public event EventHandler OnDispose;

        public bool IsDisposed { get; private set; }

        public bool IsPdfFeatureAvailable { get; private set; }

        public PrinterSystem CachedPrinterSystem => _cachedPrinterSystem ?? (_cachedPrinterSystem = PrinterSystem());

        /// <summary>
        /// Test prints go through the engine's test printing option.
        /// </summary>
        public PrintMode PrintMode
        {
            get { return _printMode; }
            set
            {
                _printMode = value;
                Opts.EnableTestPrinting = (value & PrintMode.Test) == PrintMode.Test;
            }
        }

        /// <summary>
        /// Prints the open label to a PDF file; like PrintLabel, a label printed leaves a form feed
        /// due, which ends the PDF.
        /// </summary>
        public PrintResult PrintLabelToPdf(string fileName, int quantity, int labelCopy, int pageCopy, int labelNoPrintedFrom, int percent, int mode, string jobName, long printTimeOut, string sentinel)
        {
            var tcId = TcArchiveLabelId;
            TcArchiveLabelId = 0;
            if (!Doc.PrintLabelToPDF(fileName, quantity, labelCopy, pageCopy, labelNoPrintedFrom, percent, mode, jobName, tcId))
                return PrintResult.Failed;
            RequiresFormFeed = true;
            return PrintResult.Success;
        }

        public void Dispose()
        {
            if (IsDisposed)
                return;
            IsDisposed = true;
            _cachedPrinterSystem?.Dispose();
            Quit();
            OnDispose?.Invoke(this, EventArgs.Empty);
        }
    }
}
