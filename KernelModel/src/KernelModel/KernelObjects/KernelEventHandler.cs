/*
 * Declares the delegate signatures for sentinel state, refresh, enable, job-list and notification
 * events, each taking its event arguments, while the list-changed and stop-all-groups handlers
 * take none.
 */
using KernelModel.KernelEvents;

namespace KernelModel.KernelObjects
{
    public delegate void SentinelStateEventHandler(SentinelStateEventArgs e);
    public delegate void SentinelRefreshEventHandler(SentinelRefreshEventArgs e);
    public delegate void SentinelEnableEventHandler(SentinelEnableEventArgs e);
    public delegate void JobListEventHandler(JobListEventArgs e);
    public delegate void SentinelListChangedEventHandler();
    public delegate void SentineStopAllGroupsAndCloseHostEventHandler();
    public delegate void SendNotificationEventHandler(NotificationEventArgs e);
}
