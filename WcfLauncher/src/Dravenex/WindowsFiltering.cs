/*
 * Decides whether the running Windows version is supported. The OS caption is read from WMI
 * Win32_OperatingSystem, and the registry ProductName is used if the caption is empty. When the
 * packed version (major*10+minor) is 100 or more, the caption must match one of the regex checks
 * for 10, 11, 2016, 2019 or 2022. Any lower version passes without a caption check.
 */
using System;
using System.Linq;
using System.Management;
using System.Text.RegularExpressions;
using Microsoft.Win32;

namespace Dravenex
{
    internal class WindowsFiltering
    {
        public const int Windows10Osversion = 100;

        public static bool IsOsSupported()
        {
            var query = "select * from Win32_OperatingSystem";
            ManagementObjectSearcher searcher = new ManagementObjectSearcher(query) ;
            ManagementObjectCollection queryCollection = searcher.Get();
            // First() throws if the query returns no rows. Caption is cast with as, so a value
            // that is not a string becomes null and leads to the registry fallback.
            var osName =  queryCollection.Cast<ManagementObject>().First()["Caption"] as string;
            if (string.IsNullOrEmpty(osName))
            {
                // The registry view follows the OS bitness, so a 32-bit process on 64-bit Windows
                // reads the 64-bit key and not the redirected one.
                using (var baseKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, Environment.Is64BitOperatingSystem ?
                        RegistryView.Registry64 : RegistryView.Registry32))
                using (var regKey = baseKey.OpenSubKey(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion"))
                {
                    osName = regKey?.GetValue("ProductName")?.ToString();
                }
            }

            // Example: a version of 10.0 gives 10*10+0 = 100, so the caption must match one of the
            // patterns. A version of 6.3 gives 63, the first term is already true, and the method
            // returns true without checking the caption.
            return !IsWindowsVersionEqualOrGreater(Windows10Osversion) || (IsWindows10Match(osName) || IsWindows2016Match(osName) || IsWindows2019Match(osName) || IsWindows11Match(osName) || IsWindows2022Match(osName));
        }

        public static bool IsWindows10Match(string osName)
        {
            // The character class allows any run of letters, spaces, hyphens, colons, underscores,
            // parentheses or non-breaking spaces between Windows and the number, and IsMatch
            // accepts the match anywhere in the string, e.g. "Microsoft Windows 10 Pro".
            var windows10Reg = new Regex(@"Windows[\- \:_\(a-zA-Z\)\u00A0]{0,}10");
            return windows10Reg.IsMatch(osName.ToString());
        }

        public static bool IsWindows2016Match(string osName)
        {
            var windows2016Reg = new Regex(@"Windows[\- \:_\(a-zA-Z\)\u00A0]{0,}2016");
            // A caption such as "Windows Server 2016 R2" also matches this second pattern and is
            // rejected, so only plain 2016 captions count.
            var windows2016R2Reg = new Regex(@"2016 [rR]([0-9])+");
            return windows2016Reg.IsMatch(osName.ToString()) && !windows2016R2Reg.IsMatch(osName.ToString());
        }

        public static bool IsWindows2019Match(string osName)
        {
            var windows2019Reg = new Regex(@"Windows[\- \:_\(a-zA-Z\)\u00A0]{0,}2019");
            return windows2019Reg.IsMatch(osName.ToString());
        }

        public static bool IsWindows11Match(string osName)
        {
            var windows11Reg = new Regex(@"Windows[\- \:_\(a-zA-Z\)\u00A0]{0,}11");
            return windows11Reg.IsMatch(osName.ToString());
        }

        public static bool IsWindows2022Match(string osName)
        {
            var windows11Reg = new Regex(@"Windows[\- \:_\(a-zA-Z\)\u00A0]{0,}2022");
            return windows11Reg.IsMatch(osName.ToString());
        }

        public static bool IsWindowsVersionEqualOrGreater(int windowsVersion)
        {
            var osInfo = Environment.OSVersion;
            // Major and minor are packed as major*10+minor, so 6.1 gives 61, 6.3 gives 63 and 10.0
            // gives 100.
            return (osInfo.Version.Major * 10 + osInfo.Version.Minor) >= windowsVersion;
        }
    }
}
