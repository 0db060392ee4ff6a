using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Manager.ViewModel
{
    /// <summary>
    /// Lists the computers of the local network (workstations and servers of the domain or work
    /// group) through NetServerEnum; an empty list when the call fails.
    /// </summary>
    public static class NetworkBrowser
    {
        private const int MAX_PREFERRED_LENGTH = -1;
        /// <summary>
        /// Combined with OR, so both workstations and servers are listed.
        /// </summary>
        private const int SV_TYPE_WORKSTATION = 1;
        private const int SV_TYPE_SERVER = 2;

        [DllImport("Netapi32", CharSet = CharSet.Auto, SetLastError = true)]
        private static extern int NetServerEnum(string serverName, int dwLevel, ref IntPtr pBuf, int dwPrefMaxLen,
            out int dwEntriesRead, out int dwTotalEntries, int dwServerType, string domain, out int dwResumeHandle);

        [DllImport("Netapi32", SetLastError = true)]
        private static extern int NetApiBufferFree(IntPtr pBuf);

        public static List<string> GetNetworkComputers()
        {
            var networkComputers = new List<string>();
            IntPtr buffer = IntPtr.Zero;
            try
            {
                int entriesRead, totalEntries, resHandle;
                // Level 100 returns ServerInfo100 records laid end to end. Record i starts at
                // buffer + i * sizeofInfo, so i = 3 starts three record sizes in.
                int sizeofInfo = Marshal.SizeOf(typeof(ServerInfo100));
                // A null server name asks the local computer.
                int ret = NetServerEnum(null, 100, ref buffer, MAX_PREFERRED_LENGTH, out entriesRead, out totalEntries,
                    SV_TYPE_WORKSTATION | SV_TYPE_SERVER, null, out resHandle);
                // Zero is success. Any other code leaves the list empty.
                if (ret == 0)
                {
                    for (int i = 0; i < totalEntries; i++)
                    {
                        var item = new IntPtr(buffer.ToInt64() + i * sizeofInfo);
                        var svrInfo = (ServerInfo100)Marshal.PtrToStructure(item, typeof(ServerInfo100));
                        networkComputers.Add(svrInfo.sv100_name);
                    }
                }
            }
            catch (Exception)
            {
                // No network API here (or no browser service): no computer is listed.
            }
            finally
            {
                // The API allocates the buffer, and it is freed even when the call fails or
                // reading throws.
                if (buffer != IntPtr.Zero)
                    NetApiBufferFree(buffer);
            }
            return networkComputers;
        }
    }
}
