using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Manager.ViewModel
{
    /// <summary>
    /// Lists the shares of a computer through NetShareEnum (level 1); BrowseNetworkPrinter keeps
    /// the printer queues (STYPE_PRINTQ).
    /// </summary>
    public static class NetShares
    {
        public const uint STYPE_DISKTREE = 0;
        public const uint STYPE_PRINTQ = 1;
        public const uint STYPE_DEVICE = 2;
        public const uint STYPE_IPC = 3;

        /// <summary>
        /// With -1 the API allocates one buffer large enough for all entries, so a single call
        /// returns them all and resumeHandle stays unused.
        /// </summary>
        private const int MAX_PREFERRED_LENGTH = -1;
        private const int NERR_Success = 0;

        /// <summary>
        /// Field order and Unicode strings follow the native level-1 record. Records are read back
        /// to back at structSize steps.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        public struct SHARE_INFO_1
        {
            public string shi1_netname;
            public uint shi1_type;
            public string shi1_remark;
        }

        [DllImport("Netapi32.dll", CharSet = CharSet.Unicode)]
        private static extern int NetShareEnum(string serverName, int level, ref IntPtr bufPtr, int prefMaxLen,
            ref int entriesRead, ref int totalEntries, ref int resumeHandle);

        [DllImport("Netapi32.dll")]
        private static extern int NetApiBufferFree(IntPtr buffer);

        public static SHARE_INFO_1[] EnumNetShares(string server)
        {
            var shareInfos = new List<SHARE_INFO_1>();
            int entriesRead = 0, totalEntries = 0, resumeHandle = 0;
            int structSize = Marshal.SizeOf(typeof(SHARE_INFO_1));
            IntPtr bufPtr = IntPtr.Zero;
            try
            {
                int ret = NetShareEnum(server, 1, ref bufPtr, MAX_PREFERRED_LENGTH, ref entriesRead, ref totalEntries, ref resumeHandle);
                if (ret == NERR_Success)
                {
                    IntPtr currentPtr = bufPtr;
                    // entriesRead counts the records actually in the buffer. On any other return
                    // code the result is an empty array.
                    for (int i = 0; i < entriesRead; i++)
                    {
                        shareInfos.Add((SHARE_INFO_1)Marshal.PtrToStructure(currentPtr, typeof(SHARE_INFO_1)));
                        // Record i starts at bufPtr + i * structSize. For example, i = 2 starts
                        // two record sizes in.
                        currentPtr = new IntPtr(currentPtr.ToInt64() + structSize);
                    }
                }
            }
            catch (Exception)
            {
                // No network API here: the computer shows no share.
            }
            finally
            {
                // The API allocates the buffer, and it is freed here even when reading a record
                // throws.
                if (bufPtr != IntPtr.Zero)
                    NetApiBufferFree(bufPtr);
            }
            return shareInfos.ToArray();
        }
    }
}
