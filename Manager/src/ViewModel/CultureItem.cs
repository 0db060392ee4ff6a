/*
 * Bundles one selectable culture's settings: the CultureInfo, a short language code, an icon,
 * three help-file strings and a display name, all set once by the constructor and read-only
 * afterwards.
 */
using System;
using System.Globalization;
using System.Windows.Media.Imaging;

namespace Manager.ViewModel
{
    internal class CultureItem
    {
        public CultureItem(CultureInfo culture, short quanerelLanguage, string icon, string helpFiles, string helpPluginFiles, string helpUserManagerFiles, string name)
        {
            Culture = culture;
            QuanerelLanguage = quanerelLanguage;
            // The icon name is appended to a pack URI for the Images folder of the Manager
            // assembly, so it must name an image built into that assembly.
            Icon = new BitmapImage(new Uri($"pack://application:,,,/Manager;component/Images/{icon}", UriKind.RelativeOrAbsolute));
            HelpFiles = helpFiles;
            HelpPluginFiles = helpPluginFiles;
            HelpUserManagerFiles = helpUserManagerFiles;
            Name = name;
        }

        public CultureInfo Culture { get; }
        public short QuanerelLanguage { get; }
        public BitmapImage Icon { get; }
        public string HelpFiles { get; }
        public string HelpPluginFiles { get; }
        public string HelpUserManagerFiles { get; }
        public string Name { get; }
    }
}
