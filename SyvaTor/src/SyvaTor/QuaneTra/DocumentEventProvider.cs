using System;

namespace SyvaTor.QuaneTra
{
    /// <summary>
    /// The print events of the open document: the handlers stay while documents change, and are
    /// advised on each document opened and unadvised when it closes.
    /// </summary>
    internal sealed class DocumentEventProvider : IDisposable
    {
        private readonly PrintEventSink _sink = new PrintEventSink();

        public event EventHandler<PausedPrintingEventArgs> PausedPrinting
        {
            add { _sink.PausedPrinting += value; }
            remove { _sink.PausedPrinting -= value; }
        }

        public void AdviseEvents(object document)
        {
            _sink.Disconnect();
            _sink.Connect(document);
        }

        public void UnAdviseEvents()
        {
            _sink.Disconnect();
        }

        public void Dispose()
        {
            _sink.Dispose();
        }
    }
}
