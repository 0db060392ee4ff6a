/*
 * Holds the application settings. The constructor reads the install and data paths from the local
 * machine registry, derives the map and log folders and sets defaults. LoadSettings then overlays
 * whichever values an XML settings document contains, and SaveSettings writes them back in the
 * same element layout. IsMapValid and MapFileFullPath resolve map file names against MapPath,
 * which needs DataPath and MapPath to be non-null whenever a name has to be combined. Owner must
 * be set before LoadSettings because the version check reads Owner.Version.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Globalization;

namespace KernelModel.KernelObjects
{
    public class Settings
    {
        private Application _owner;
        private string _installPath;
        private string _dataPath;
        private string _mapPath;
        private string _logPath;
        private int _warnPeriodShort;
        private int _warnPeriodLong;
        private int _traceLevel;
        private int _maxTraceSize;
        private string _tracePath;
        private bool _isProgPluginEnable;
        /// <summary>
        /// Set true by LoadSettings when a Programmer element is present and never reset to false
        /// here, so it records whether that element was seen.
        /// </summary>
        private bool _programmerNodeExist;
        private bool _isNeedUpdate;
        private int _language;
        private bool _emergencyMode;
        private int _waitAtStartup;

        /// <summary>
        /// Keys are the integer codes stored in Language, so 2 and 3 have no culture; LoadSettings
        /// maps any unknown loaded code to 0, but a direct assignment to Language is not checked.
        /// </summary>
        public static readonly Dictionary<int, CultureInfo> Languages = new Dictionary<int, CultureInfo>()
            {
                { 0, new CultureInfo("en-US") },
                { 1, new CultureInfo("ja-JP") },
                {4, new CultureInfo("zh-CN")},
            };

        public Application Owner
        {
            get { return _owner; }
            private set { _owner = value; }
        }

        public string InstallPath
        {
            get { return _installPath; }
            private set { _installPath = value; }
        }

        public string DataPath
        {
            get { return _dataPath; }
            private set { _dataPath = value; }
        }

        public string MapPath
        {
            get { return _mapPath; }
            set { _mapPath = value; }
        }

        public string LogPath
        {
            get { return _logPath; }
            private set { _logPath = value; }
        }

        public int WarnPeriodShort
        {
            get { return _warnPeriodShort; }
            set { _warnPeriodShort = value; }
        }

        public int WarnPeriodLong
        {
            get { return _warnPeriodLong; }
            set { _warnPeriodLong = value; }
        }

        public int TraceLevel
        {
            get { return _traceLevel; }
            set { _traceLevel = value; }
        }

        public int MaxTraceSize
        {
            get { return _maxTraceSize; }
            set { _maxTraceSize = value; }
        }

        public string TracePath
        {
            get { return _tracePath; }
            set { _tracePath = value; }
        }

        public bool IsProgPluginEnable
        {
            get { return _isProgPluginEnable; }
            set { _isProgPluginEnable = value; }
        }

        public bool ProgrammerNodeExist
        {
            get { return _programmerNodeExist; }
            set { _programmerNodeExist = value; }
        }

        public bool IsNeedUpdate
        {
            get { return _isNeedUpdate; }
            set { _isNeedUpdate = value; }
        }

        public int Language
        {
            get { return _language; }
            set { _language = value; }
        }

        /// <summary>
        /// Throws KeyNotFoundException when Language is not a key of Languages, for example a
        /// value of 2 assigned to Language.
        /// </summary>
        public CultureInfo CurrentCulture
        {
            get { return Languages[Language]; }
        }

        public bool EmergencyMode
        {
            get { return _emergencyMode; }
            set { _emergencyMode = value; }
        }

        public int WaitAtStartup
        {
            get { return _waitAtStartup; }
            set { _waitAtStartup = value; }
        }

        internal Settings(Application app)
        {
            Owner = app;

            // The 32-bit registry view is opened so a 64-bit process reads the same key as a
            // 32-bit one; if the key is missing, every path stays null.
            using (var keyLocalMachine = Microsoft.Win32.RegistryKey.OpenBaseKey(
                Microsoft.Win32.RegistryHive.LocalMachine,
                Microsoft.Win32.RegistryView.Registry32))
            using (var keySettings = keyLocalMachine.OpenSubKey(
                @"SOFTWARE\Brimerel\LPMSettings"))
            {
                if (keySettings != null)
                {
                    InstallPath = keySettings.GetValue("InstallPath") as string;
                    DataPath = keySettings.GetValue("DataPath") as string;
                    // MapPath and LogPath are derived only when DataPath exists, for example
                    // DataPath "D:\Data" gives "D:\Data\MAP" and "D:\Data\LOG".
                    if (DataPath != null)
                    {
                        MapPath = System.IO.Path.Combine(DataPath, "MAP");
                        LogPath = System.IO.Path.Combine(DataPath, "LOG");
                    }
                }
            }
            // These defaults are repeated as fallbacks in LoadSettings, so a change to one value
            // has to be made in both places.
            WarnPeriodShort = 20;
            WarnPeriodLong = 480;
            MaxTraceSize = 1024;
            // TracePath is a copy taken now, so it is null when the registry gave no DataPath, and
            // a later LoadSettings can override it.
            TracePath = LogPath;
            EmergencyMode = false;
        }

        internal void LoadSettings(XmlDocument doc)
        {
            // The version check runs first and only sets IsNeedUpdate, so it does not interfere
            // with the values read below.
            UpgradeForOldVersion(doc);

            // Each element is optional: an absent one leaves the current value, while a present
            // but unparsable number falls back to its default, for example WarnPeriodShort "abc"
            // gives 20.
            var pcb = doc.SelectSingleNode("DanMaperSettings/PcbMap");
            if (null != pcb)
            {
                MapPath = pcb.InnerText;
            }
            var strShortPeriod = doc.SelectSingleNode("DanMaperSettings/WarnPeriodShort");
            if (null != strShortPeriod)
            {
                int shortPeriod = 0;
                WarnPeriodShort = Int32.TryParse(strShortPeriod.InnerText, out shortPeriod) ? shortPeriod : 20;
            }

            var strLongPeriod = doc.SelectSingleNode("DanMaperSettings/WarnPeriodLong");
            if (null != strLongPeriod)
            {
                int longPeriod = 0;
                WarnPeriodLong = Int32.TryParse(strLongPeriod.InnerText, out longPeriod) ? longPeriod : 480;
            }

            var strMaxTraceSize = doc.SelectSingleNode("DanMaperSettings/MaxTraceSize");
            if (null != strMaxTraceSize)
            {
                int maxTraceSize = 0;
                MaxTraceSize = Int32.TryParse(strMaxTraceSize.InnerText, out maxTraceSize) ? maxTraceSize : 1024;
            }

            var tracePath = doc.SelectSingleNode("DanMaperSettings/TracePath");
            if (null != tracePath)
            {
                TracePath = tracePath.InnerText;
            }

            var languageNode = doc.SelectSingleNode("DanMaperSettings/Language");
            if (null != languageNode)
            {
                int language = 0;
                // A code that parses but is not a key falls back to 0, for example "2" becomes 0,
                // so CurrentCulture cannot fail for a loaded value.
                Language = Int32.TryParse(languageNode.InnerText, out language) && Languages.ContainsKey(language) ? language : 0;
            }

            var wait = doc.SelectSingleNode("DanMaperSettings/WaitAtStartup");
            if (null != wait)
            {
                int waitTime = 0;
                // Negative waits are clamped, so "-5" becomes 0 and unparsable text also gives 0.
                WaitAtStartup = Int32.TryParse(wait.InnerText, out waitTime) ? Math.Max(waitTime, 0) : 0;
            }


            var programmer = doc.SelectSingleNode("DanMaperSettings/Programmer");
            if (null != programmer)
            {
                ProgrammerNodeExist = true;
                // Unlike the other numbers this uses int.Parse, so non-integer text throws a
                // FormatException out of LoadSettings; any nonzero integer means enabled.
                IsProgPluginEnable = Convert.ToBoolean(int.Parse(programmer.InnerText));
            }

            // Every TraceLevel element whose Default attribute exactly equals "True" is applied in
            // document order, so the last matching one wins; a level that does not parse becomes
            // 0.
            var nodeList = doc.SelectNodes("DanMaperSettings/TraceLevel");
            if (null != nodeList && 0 < nodeList.Count)
            {
                for (int i = 0; i < nodeList.Count; ++i)
                {
                    var attrs = nodeList[i].Attributes;
                    if (null != attrs)
                    {
                        if (attrs["Default"].Value == bool.TrueString)
                        {
                            int traceLevel = 0;
                            TraceLevel = Int32.TryParse(nodeList[i].InnerText, out traceLevel) ? traceLevel : 0;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The settings and the TraceLevel element that carries the value are appended to section,
        /// the DanMaperSettings root that LoadSettings reads.
        /// </summary>
        internal void SaveSettings(XmlDocument doc, XmlNode section)
        {
            // Both paths are written as CDATA so backslashes and other characters are kept as they
            // are, and the numbers use the invariant culture so plain digits are written.
            section.AppendChild(doc.CreateElement("PcbMap")).AppendChild(doc.CreateCDataSection(MapPath));

            section.AppendChild(
                doc.CreateElement("WarnPeriodShort")).InnerText = WarnPeriodShort.ToString(CultureInfo.InvariantCulture);
            section.AppendChild(
                doc.CreateElement("WarnPeriodLong")).InnerText = WarnPeriodLong.ToString(CultureInfo.InvariantCulture);
            section.AppendChild(
                doc.CreateElement("MaxTraceSize")).InnerText = MaxTraceSize.ToString(CultureInfo.InvariantCulture);

            section.AppendChild(doc.CreateElement("TracePath")).AppendChild(doc.CreateCDataSection(TracePath));

            section.AppendChild(
                doc.CreateElement("Language")).InnerText = Language.ToString(CultureInfo.InvariantCulture);

            // The flag is written as 0 or 1, the form that int.Parse and Convert.ToBoolean read
            // back in LoadSettings.
            section.AppendChild(doc.CreateElement("Programmer")).InnerText = Convert.ToInt32(IsProgPluginEnable).ToString();
            // A zero wait is left out; on load the missing element leaves WaitAtStartup unchanged.
            if (WaitAtStartup > 0)
            {
                section.AppendChild(
                    doc.CreateElement("WaitAtStartup")).InnerText = WaitAtStartup.ToString(CultureInfo.InvariantCulture);
            }

            // A single TraceLevel is written with Default "True", matching the exact string that
            // LoadSettings compares against.
            var traceLevel = doc.CreateElement("TraceLevel");
            traceLevel.SetAttribute("Default", "True");
            section.AppendChild(traceLevel).InnerText = TraceLevel.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Returns true for a null or empty name, for any existing file and for a path that has a
        /// backslash but does not start with a double backslash; only bare names and names with a
        /// leading double backslash are checked for existence under the map folder.
        /// </summary>
        public bool IsMapValid(string map)
        {
            if (string.IsNullOrEmpty(map))
            {
                return true;
            }

            if (System.IO.File.Exists(map))
            {
                return true;
            }

            // A name with no backslash is a bare file name, for example MapPath "D:\Data\MAP" and
            // "a.map" are checked as "D:\Data\MAP\a.map".
            int idx = map.IndexOf('\\');

            if (idx < 0)
            {
                // When MapPath starts with a double backslash, the folder is built by appending
                // MapPath without its leading dots to DataPath without its trailing backslashes.
                bool netMapDir = MapPath.StartsWith(@"\\");
                return System.IO.File.Exists(netMapDir ?
                    System.IO.Path.Combine(DataPath.TrimEnd(new char[] { '\\' }) + MapPath.TrimStart(new char[] { '.' }), map)
                    :
                    System.IO.Path.Combine(MapPath, map));
            }

            // A path such as "sub\a.map" or a drive path counts as valid here without a file
            // check.
            if (!map.StartsWith(@"\\"))
            {
                return true;
            }

            // Leading dots and backslashes are stripped so the name joins under the map folder,
            // for example @"\\sub\a.map" is checked as MapPath plus "sub\a.map".
            bool netMapPath = MapPath.StartsWith(@"\\");
            return System.IO.File.Exists(netMapPath ?
                System.IO.Path.Combine(DataPath.TrimEnd(new char[] { '\\' }) + MapPath.TrimStart(new char[] { '.' }), map.TrimStart(new char[] { '.', '\\' }))
                :
                System.IO.Path.Combine(MapPath, map.TrimStart(new char[] { '.', '\\' })));
        }

        /// <summary>
        /// Follows the same resolution rules as IsMapValid without any existence checks, and map
        /// must not be null because IndexOf is called on it directly.
        /// </summary>
        public string MapFileFullPath(string map)
        {
            int idx = map.IndexOf('\\');
            if (idx < 0)
            {
                bool netMapDir = MapPath.StartsWith(@"\\");
                return netMapDir ?
                    System.IO.Path.Combine(DataPath.TrimEnd(new char[] { '\\' }) + MapPath.TrimStart(new char[] { '.' }), map)
                    :
                    System.IO.Path.Combine(MapPath, map);
            }

            // A backslash path without a leading double backslash is returned unchanged and taken
            // as already complete.
            if (!map.StartsWith(@"\\"))
            {
                return map;
            }

            // For example MapPath "D:\Data\MAP" and map @"\\sub\a.map" give
            // "D:\Data\MAP\sub\a.map".
            return MapPath.StartsWith(@"\\") ?
                System.IO.Path.Combine(DataPath.TrimEnd(new char[] { '\\' }) + MapPath.TrimStart(new char[] { '.' }), map.TrimStart(new char[] { '.', '\\' }))
                :
                System.IO.Path.Combine(MapPath, map.TrimStart(new char[] { '.', '\\' }));
        }

        /// <summary>
        /// Sets IsNeedUpdate to true when the stored version text differs in any way from
        /// Owner.Version, ignoring case, and not only when it is older; an equal string gives
        /// false.
        /// </summary>
        private void UpgradeForOldVersion(XmlDocument doc)
        {
            var verNode = doc.SelectSingleNode("DanMaperSettings/MinVersion");
            if (verNode != null && verNode.Attributes != null && verNode.Attributes.Count > 0)
            {
                // Any exception, such as a missing Default attribute or a null Owner, is swallowed
                // and leaves IsNeedUpdate as it was, so loading continues.
                try
                {
                    var ver = verNode.Attributes["Default"].Value;
                    if (!string.IsNullOrEmpty(ver))
                    {
                        IsNeedUpdate = string.Compare(ver, Owner.Version, StringComparison.OrdinalIgnoreCase) != 0;
                    }
                }
                catch
                { }
            }
        }
    }
}
