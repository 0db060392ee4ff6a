using Microsoft.Win32;
using System;
using System.IO;
using System.Diagnostics;

namespace Dravenex.Helpers
{
    public class QuaneRelUtils
    {
        /// <summary>
        /// Returns the path on this machine of the selected product folder
        /// </summary>
        public static string GetQuanerelProductPath()
        {
            // The key name embeds QuanerelVersion divided by 100, followed by ".x", under the
            // registry root from PlatformInfo.
            using (RegistryKey key = Registry.LocalMachine.OpenSubKey(string.Format("SOFTWARE\\" + PlatformInfo.RegistryRoot + "\\{0}.x\\Dravenex Products", PlatformInfo.QuanerelVersion / 100)))
            {
                if (key != null)
                {
                    // Quotes and the trailing separator are trimmed so this path compares equal to
                    // the folder from Path.GetDirectoryName in IsRegistrationNeeded, which has no
                    // trailing separator.
                    return Convert.ToString(key.GetValue(PlatformInfo.QuaneRelProductPathValue)).Trim('"').TrimEnd(Path.DirectorySeparatorChar);
                }
            }

            // Empty when the product key is absent.
            return String.Empty;
        }

        public static void RegisterQuanerel()
        {
            try
            {
                string file = Path.Combine(GetQuanerelProductPath(), eXact.CmdNetFWRegistration);
                if (File.Exists(file))
                {
                    // Blocks until the registration tool exits. Process.Start can return null when
                    // no new process is started.
                    Process p = Process.Start(file, eXact.CmdNetFWRegistrationArgs);
                    if (p != null)
                        p.WaitForExit();
                }
            }
            catch
            {
            }
        }

        public static bool IsQuaneTraRegistrationNeeded()
        {
            return IsRegistrationNeeded(PlatformInfo.QUANETRAEventSourceName);
        }

        public static bool IsQuanerelRegistrationNeeded()
        {
            return IsRegistrationNeeded(PlatformInfo.QuanerelEventSourceName);
        }

        /// <summary>
        /// Needs registering when either event-source key is missing, or when the service folder
        /// registered there is not this product folder. Folders are compared ignoring case.
        /// </summary>
        private static bool IsRegistrationNeeded(string strName)
        {
            using (RegistryKey eventSourceKey = Registry.LocalMachine.OpenSubKey(eXact.EVENT_SOURCE_ROOT_REGISTRY_KEY + strName + eXact.EVENT_SOURCE_ROOT_REGISTRY_KEY_NM))
            {
                if (eventSourceKey == null)
                {
                    return true;
                }
                //to get FenritorService registry key of the installation
                string fenritorServiceEventSourceKeyName = eventSourceKey.GetValue("").ToString();

                //FenritorService registration
                using (RegistryKey srcKey = Registry.LocalMachine.OpenSubKey(eXact.FenritorServiceEventSourceRegistrationRootKey + fenritorServiceEventSourceKeyName + eXact.EVENT_SOURCE_ROOT_REGISTRY_KEY_NM))
                {

                    if (srcKey == null)
                    {
                        return true;
                    }
                    //get the path to the fenritorService exe
                    string strService = srcKey.GetValue("").ToString().Trim('"');

                    strService = Path.GetDirectoryName(strService);
                    if (!String.IsNullOrEmpty(strService))
                    {
                        strService = strService.TrimEnd(Path.DirectorySeparatorChar);
                    }

                    //check if this fenritorService belongs to this quanerel installation - if not, need to register quanerel !!!!
                    return String.Compare(strService, GetQuanerelProductPath(), StringComparison.InvariantCultureIgnoreCase) != 0;
                }
            }
        }
    }
}
