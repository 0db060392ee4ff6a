using System;
using System.Runtime.InteropServices;
using System.IO;
using System.Text;
using Microsoft.Win32;
using System.Diagnostics;

namespace Manager.ViewModel
{
    public static class Pathing
    {
        [DllImport("mpr.dll", CharSet = CharSet.Unicode, SetLastError = true)]
        private static extern int WNetGetConnection([MarshalAs(UnmanagedType.LPTStr)] string localName, [MarshalAs(UnmanagedType.LPTStr)] StringBuilder remoteName, ref int length);

        public static string GetUncPath(string originalPath)
        {
            if(originalPath.Length > 2 && originalPath[1] == ':' && originalPath[2] == '\\' && originalPath[0] != '@')
            {
                try
                {
                    string path2 = Path.GetFullPath(originalPath).Substring(Path.GetPathRoot(originalPath).Length);
                    char driveLetter = char.ToUpper(Convert.ToChar(originalPath[0]));
                    if(driveLetter >= 'A' && driveLetter <= 'Z')
                    {
                        var builder = new StringBuilder(512);
                        var size = builder.Capacity;
                        var error = WNetGetConnection(originalPath.Substring(0, 2).ToUpper(), builder, ref size);
                        if(error == 0)
                        {
                            var drive = builder.ToString().TrimEnd(new char[] { });
                            return Path.Combine(drive, path2);
                        }
                        else
                        {
                            var registryKey = Registry.GetValue($@"HKEY_CURRENT_USER\Network\{driveLetter}", "RemotePath", null) as string;
                            if(registryKey != null)
                                return Path.Combine(registryKey, path2);
                        }
                    }
                }
                catch(Exception ex)
                {
#if TRACE
                    Debug.Write("Unable convert path to UNC: " + ex.ToString() + Environment.NewLine);
#endif
                }
            }
            return originalPath;
        }
    }
}
