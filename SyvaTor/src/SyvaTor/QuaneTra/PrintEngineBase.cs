using System.Runtime.InteropServices;

namespace SyvaTor.QuaneTra
{
    /// <summary>
    /// The engine's print event interface (the id PrintEventSink asks the connection point for):
    /// PrintEventSource implements it, so a sink advised on a document receives these calls.
    /// </summary>
    [ComVisible(true), Guid("3E097696-8216-4FEA-97EB-30F038E2931D"), InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface PrintEngineBase
    {
        [DispId(1)] void RaiseBeginPrinting(string fileName);
        [DispId(2)] void RaiseChange();
        [DispId(3)] void RaiseClose();
        [DispId(4)] void RaiseEndPrinting(int reason);
        [DispId(5)] void RaisePausedPrinting(int reason, ref short retVal);
        [DispId(6)] void RaiseProgressPrinting(short finished, ref short percentage);
        [DispId(7)] void RaiseEndPrintingReport(int pages, int labels);
    }
}
