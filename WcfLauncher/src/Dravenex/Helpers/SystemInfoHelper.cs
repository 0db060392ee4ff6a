/*
 * Gathers machine details for reporting: OS edition and build, processor names, machine and domain
 * names, whether the process runs in a remote desktop session, and a service start-up type. Three
 * methods use WMI queries whose query strings and property names come from ConstStrings. The
 * methods are static and share no state, so they can be called in any order.
 */
using System;
using System.Management;
using System.Net.NetworkInformation;
using System.Linq;
using System.Security;
using System.Security.Permissions;
using System.Text.RegularExpressions;
using Microsoft.Win32;

namespace Dravenex.Helpers
{
    /// <summary>
    /// Set of functions to collect system information - WindowsEdition, Processor, MachineName, DomainName
    /// </summary>
    public static class SystemInfoHelper
    {
        /// <summary>
        /// Queries WMI. Falls-back on registry
        /// </summary>
        public static string WindowsEditionWithBuild()
        {
            try
            {
                var os = new ManagementObjectSearcher(ConstStrings.SysInfoEditionQuery).Get().Cast<ManagementObject>();

                //OS version and edition

                string osCaption = os.Select(manObj => manObj.GetPropertyValue(ConstStrings.SysInfoEditionProperty)).FirstOrDefault()?.ToString();
                string osVersion = os.Select(manObj => manObj.GetPropertyValue(ConstStrings.SysInfoVersionProperty)).FirstOrDefault()?.ToString();

                if (!string.IsNullOrEmpty(osCaption))
                {
                    osCaption = Regex.Replace(osCaption, ConstStrings.SysInfoMicrosoftStr, string.Empty, RegexOptions.IgnoreCase).Trim();
                }

                // If either the caption or the version is missing, the result is empty; the
                // registry fallback below runs only when the WMI path throws.
                return string.IsNullOrEmpty(osCaption) || string.IsNullOrEmpty(osVersion) ? string.Empty : (osCaption + ConstStrings.SysInfoFormatVersion + osVersion);
            }
            catch
            {
                try
                {
                    using (var key = Registry.LocalMachine.OpenSubKey(ConstStrings.OSVersionRegistryPath))
                    {
                        if (key != null)
                        {
                            // A missing value comes back as null, which string.Format renders as
                            // empty text.
                            return string.Format(ConstStrings.OSVersionFormat, key.GetValue(ConstStrings.OSVersionProductName), key.GetValue(ConstStrings.OSVersionCurrentBuild));
                        }
                    }
                }
                catch
                {
                    return string.Empty;
                }
            }
            // Reached when the registry key does not exist.
            return string.Empty;
        }

        public static string Processor()
        {
            using (var searcher = new ManagementObjectSearcher(ConstStrings.SysInfoProcessorQuery))
            {
                // Joins the names of all processors with no separator; exceptions are not caught
                // here and reach the caller.
                return searcher.Get().Cast<ManagementBaseObject>().Aggregate(string.Empty, (current, queryObj) => current + queryObj[ConstStrings.SysInfoNameProperty].ToString());
            }
        }

        public static string MachineName()
        {
            return Environment.MachineName;
        }

        public static string DomainName()
        {
            return IPGlobalProperties.GetIPGlobalProperties().DomainName;
        }

        public static bool IsRDPEnvironment()
        {
            int Result = NativeMethods.GetSystemMetrics(NativeMethods.SystemMetrics.SM_REMOTESESSION);
            // A nonzero metric means the current session is remote.
            return Result != 0;
        }

        public static string GetServiceStartUpType()
        {
            try
            {
                PermissionSet ps = new PermissionSet(PermissionState.Unrestricted);
                // Demand throws when the code lacks full trust, which the catch below turns into
                // UnknownStr.
                ps.Demand();

                ManagementObjectSearcher service = new ManagementObjectSearcher(ConstStrings.ServiceStartUpTypeSearcherQuery);
                foreach (ManagementObject queryObj in service.Get())
                {
                    // Only the first result is used.
                    return queryObj[ConstStrings.ServiceStartUpTypeProperty].ToString();
                }
            }
            catch (Exception)
            {
            }
            // Returned when the query fails or returns no objects.
            return ConstStrings.UnknownStr;
        }
    }
}
