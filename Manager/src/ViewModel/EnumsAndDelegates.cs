/*
 * Declares the enums, delegate signatures and one interop struct used by the manager's view model.
 * Several delegates have the same parameter lists as the remote callback operations:
 * SentinelStateEventHandler matches SentinelState, JobListEventHandler matches JobList,
 * SentinelEnableEventHandler matches SentinelEnable, and NotificationEventHandler matches Notify.
 * Each of those callbacks' arguments therefore fits its handler one to one.
 */
namespace Manager.ViewModel
{
    using System;
    using System.Runtime.InteropServices;
    using WcfLauncher.RemoteManager;

    internal enum BindingType
    {
        Rpc,
        Document,
        Get,
        Post
    }

    public enum CypherMethod
    {
        None,
        Basic,
        Md5,
        Digest,
        System
    }

    public delegate void HashTableEventHandler(object sender, HashTableEventArgs e);

    public delegate void JobListEventHandler(string id, string jobList);

    /// <summary>
    /// Takes params object[]; the Notify callback's object[] is handed on as it is.
    /// </summary>
    public delegate void NotificationEventHandler(string titleID, string messageID, NotificationType notificationType, params object[] args);

    /// <summary>
    /// Values run from RealTime = 0 to Low = 3 in declared order, so reordering the members changes
    /// the integer each one converts to.
    /// </summary>
    public enum PriorityLevel
    {
        RealTime,
        High,
        Medium,
        Low
    }

    public delegate void SentinelEnableEventHandler(string id, bool bEnable);

    public delegate void SentinelListChangedEventHandler();

    public delegate void SentinelLogChangedEventHandler(string message);

    public delegate void SentinelRefreshEventHandler(string id);

    public enum SentinelState
    {
        Deactivated,
        Activated,
        Parsing,
        Waiting,
        Starting,
        UnderConstruction,
        /// <summary>
        /// The state of a sentinel that is not running (SentinelItem.ToState gives Deactivated).
        /// </summary>
        NotStarted = Deactivated
    }

    public delegate void SentinelStateEventHandler(string id, DateTime time, int state, int processed, int fail);

    /// <summary>
    /// Sequential layout marshals fields in declaration order, so the int must stay before the name
    /// for the native layout to match.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct ServerInfo100
    {
        internal int sv100_platform_id;
        /// <summary>
        /// The string is marshalled as a pointer to a null-terminated UTF-16 string.
        /// </summary>
        [MarshalAs(UnmanagedType.LPWStr)]
        internal string sv100_name;
    }

    public delegate void ServiceStoppedEventHandler();

    public enum TypeResult
    {
        Text,
        List,
        Tree
    }

    internal enum UrlType
    {
        UrlEncoded,
        UrlReplacement
    }

    public enum WatchMethod
    {
        FileSystemEvent,
        TimerInterval
    }
}
