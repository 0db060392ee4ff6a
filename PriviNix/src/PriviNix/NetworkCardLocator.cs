/*
 * Reads network adapter information from the Windows IP Helper API and WMI. GetAdapters walks the
 * linked list of adapter records filled by GetAdaptersInfo and maps each adapter description to
 * its first IPv4 address. GetConnectedCardName takes the first IPv4 address of the local host name
 * and asks GetBestInterface for the interface index used to reach it. It then looks that index up
 * in Win32_NetworkAdapter and returns the adapter's name.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using System.Linq;
using System.Management;
using System.Net;
using System.Net.Sockets;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Security;
using System.Text.RegularExpressions;

namespace PriviNix
{
    internal class NetworkCardLocator
    {
        #region fields and constants

        private const int MAX_ADAPTER_ADDRESS_LENGTH = 8;
        private const int MAX_ADAPTER_DESCRIPTION_LENGTH = 128;
        private const int MAX_ADAPTER_NAME_LENGTH = 256;

        /// <summary>
        /// GetAdaptersInfo returns this value when the buffer is too small. It then writes the
        /// needed size into its length argument.
        /// </summary>
        private const int BUFFER_OVERFLOW_ERRORCODE = 111;

        #endregion

        #region structs and dll

        /// <summary>
        /// Fixed 16-character ANSI field holding a dotted IPv4 string: at most 15 characters plus a
        /// terminator.
        /// </summary>
        public struct IP_ADDRESS_STRING
        {
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 16)]
            public string Address;
        }

        /// <summary>
        /// One node of the native address list. Next points to the following node and is zero at
        /// the end.
        /// </summary>
        public struct IP_ADDR_STRING
        {
            public IntPtr Next;
            public IP_ADDRESS_STRING IpAddress;
            public IP_ADDRESS_STRING IpMask;
            public Int32 Context;
        }

        /// <summary>
        /// The layout mirrors the native adapter record, so field order and fixed sizes must not
        /// change or PtrToStructure reads misaligned data. The 260 and 132 sizes are
        /// MAX_ADAPTER_NAME_LENGTH and MAX_ADAPTER_DESCRIPTION_LENGTH plus four.
        /// </summary>
        public struct IP_ADAPTER_INFO
        {
            public IntPtr Next;
            public Int32 ComboIndex;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string AdapterName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 132)]
            public string AdapterDescription;
            public UInt32 AddressLength;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 8)]
            public byte[] Address;
            public Int32 Index;
            public UInt32 Type;
            public UInt32 DhcpEnabled;
            public IntPtr CurrentIpAddress;
            public IP_ADDR_STRING IpAddressList;
            public IP_ADDR_STRING GatewayList;
            public IP_ADDR_STRING DhcpServer;
            public bool HaveWins;
            public IP_ADDR_STRING PrimaryWinsServer;
            public IP_ADDR_STRING SecondaryWinsServer;
            public Int32 LeaseObtained;
            public Int32 LeaseExpires;
        }

        /// <summary>
        /// CharSet.Ansi matches the narrow strings in the native record.
        /// </summary>
        [DllImport("iphlpapi.dll", CharSet = CharSet.Ansi)]
        public static extern int GetAdaptersInfo(IntPtr pAdapterInfo, ref Int64 pBufOutLen);

        [DllImport("iphlpapi.dll", CharSet = CharSet.Auto)]
        public static extern int GetBestInterface(UInt32 DestAddr, out UInt32 BestIfIndex);

        #endregion

        #region Methods

        [SecurityCritical]
        [HandleProcessCorruptedStateExceptions]
        public static Dictionary<string, string> GetAdapters()
        {
            // The buffer starts with room for one record. If that is too small, the first call
            // returns BUFFER_OVERFLOW_ERRORCODE and puts the required size in titCpt, which the
            // second call then uses.
            Int64 titCpt = (Int64)Marshal.SizeOf(typeof(IP_ADAPTER_INFO));
            IntPtr tintptrBuffer = Marshal.AllocHGlobal(new IntPtr(titCpt));
            int lintRet = GetAdaptersInfo(tintptrBuffer, ref titCpt);

            if (lintRet == BUFFER_OVERFLOW_ERRORCODE)
            {
                tintptrBuffer = Marshal.ReAllocHGlobal(tintptrBuffer, new IntPtr(titCpt));
                lintRet = GetAdaptersInfo(tintptrBuffer, ref titCpt);
            }

            IntPtr lintptrStart = tintptrBuffer;

            var mapper = new Dictionary<string, string>();
            // Any other nonzero result frees the buffer and returns null, so callers must handle
            // null as well as an empty dictionary.
            if (lintRet != 0)
            {
                Marshal.FreeHGlobal(tintptrBuffer);
                return null;
            }

            // Each record is copied out of native memory, and Next links to the following record
            // inside the same buffer. For that reason the buffer is freed only after the walk
            // ends.
            do
            {
                try
                {
                    IP_ADAPTER_INFO infos = (IP_ADAPTER_INFO)Marshal.PtrToStructure(lintptrStart, typeof(IP_ADAPTER_INFO));
                    IPAddress realAddress;
                    // Only the first address in each adapter's IpAddressList is considered.
                    IPAddress.TryParse(infos.IpAddressList.IpAddress.Address, out realAddress);


                    // TryParse leaves realAddress null when the string does not parse, so that
                    // adapter is skipped.
                    if (realAddress != null)
                    {
                        if (!string.IsNullOrEmpty(infos.AdapterDescription)
                            && Regex.IsMatch(infos.IpAddressList.IpAddress.Address,
                                @"\b(?:\d{1,3}\.){3}\d{1,3}\b"))
                        {
                            // Add throws on a duplicate description. The catch below then stops
                            // the walk, so only the adapters read so far are returned.
                            mapper.Add(infos.AdapterDescription, infos.IpAddressList.IpAddress.Address);
                        }
                    }

                    lintptrStart = infos.Next;
                }
                catch (Exception)
                {
                    break;
                }
            } while (lintptrStart != IntPtr.Zero);

            Marshal.FreeHGlobal(tintptrBuffer);

            return mapper;
        }

        /// <summary>
        /// Zwraca nazwę karty sieciowej, która obecnie jest wykorzystywana do połączenia z internetem
        /// </summary>
        /// <returns>Nazwa interfejsu wykorzystanego do połączenia z internetem</returns>
        internal static string GetConnectedCardName()
        {
            var intIndex = GetConnectedCardIndex();

            // Filters WMI adapters by the interface index that GetBestInterface reported.
            string interfaceName = String.Format("SELECT * FROM Win32_NetworkAdapter WHERE InterfaceIndex={0}", intIndex);

            IEnumerable<ManagementObject> adapters =
                  (from ManagementObject o in new ManagementObjectSearcher() { Query = new ObjectQuery(interfaceName) }.Get() select o);

            // Returns null when no adapter has that index.
            return adapters.Select(o => o["Name"]).Cast<string>().FirstOrDefault();
        }

        /// <summary>
        /// Zwraca index karty sieciowej, która obecnie jest wykorzystywana do połączenia z internetem
        /// </summary>
        /// <returns>Index karty</returns>
        private static uint GetConnectedCardIndex()
        {
            uint cardIndex;

            // Resolves the local host name, keeps its first IPv4 address, and asks
            // GetBestInterface which interface would route to that address.
            GetBestInterface(IPAddressToUInt32(GetNeededIpAddress(Dns.GetHostEntry(Dns.GetHostName()).AddressList)), out cardIndex);

            return cardIndex;
        }

        /// <summary>
        /// Zamienia format adresu na inny
        /// </summary>
        /// <param name="address"> Adres, którey ma zostać zamieniony </param>
        /// <returns> Adres w nowym formacie</returns>
        private static uint IPAddressToUInt32(IPAddress address)
        {
            Contract.Requires<ArgumentNullException>(address != null);

            byte[] addressBytes = IPAddress.Parse(address.ToString()).GetAddressBytes();
            byte[] byteIpAddress = IPAddress.Parse(address.ToString()).GetAddressBytes();

            addressBytes[0] = byteIpAddress[3];
            addressBytes[1] = byteIpAddress[2];
            addressBytes[2] = byteIpAddress[1];
            addressBytes[3] = byteIpAddress[0];

            return BitConverter.ToUInt32(byteIpAddress, 0);
        }

        /// <summary>
        /// Zwraca tylko te wystąpienia, które są typu InterNetwork
        /// </summary>
        /// <param name="addresses">Kolekcja adresów</param>
        /// <returns>Wystąpienia, które są typu InterNetworks</returns>
        private static IPAddress GetNeededIpAddress(IEnumerable<IPAddress> addresses)
        {
            // Returns null when the host has no IPv4 address.
            return addresses.Where(address => address.AddressFamily == AddressFamily.InterNetwork).FirstOrDefault();
        }

        #endregion
    }
}
