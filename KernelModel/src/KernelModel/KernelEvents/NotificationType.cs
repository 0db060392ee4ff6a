/*
 * Names the kinds of notification that can be sent, with None as the default zero value.
 */
namespace KernelModel.KernelEvents
{
    public enum NotificationType
    {
        None,
        LicenseLostConnection,
        LicenseExpiring,
        LicenseMaxSentinel,
        WarningLicenseLostConnection,
        WarningLicenseLicenseExpiring,
        WarningLicenseSBS,
        WarningLicenseNone
    }

}
