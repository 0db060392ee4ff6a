/*
 * Contract for creating either kind of print engine, with an attempt count that defaults to
 * int.MaxValue and a cancellation token, plus flags that report whether the SDP and PDF features
 * are available.
 */
using System.Threading;
using SyvaTor.Enums;
using SyvaTor.QuaneTra;

namespace SyvaTor.Interfaces.Services
{
    public interface IPrintEnginesHost
    {
        bool IsSdpFeatureAvailable { get; }

        bool IsPdfFeatureAvailable { get; }

        PrintEngine CreateLppa(int attempts = int.MaxValue, ApplicationType type = ApplicationType.ENTERPRISE_CS_PRO_LV, CancellationToken token = default(CancellationToken));

        PrintEngine CreateQuaneTra(int attempts = int.MaxValue, CancellationToken token = default(CancellationToken));
    }
}
