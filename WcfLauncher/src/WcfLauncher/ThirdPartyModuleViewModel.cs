/*
 * Reads the description of one third-party module from an XML stream and offers a command that
 * opens the module's site link. ReadFrom is the only way to get an instance, and it fills all four
 * values once. The command is enabled only while SiteLink is non-empty, and it checks this each
 * time it is asked.
 */
using System.IO;
using System.Xml;
using System.Diagnostics;

namespace WcfLauncher
{
    public class ThirdPartyModuleViewModel : ObservableObject
    {
        private string _name;
        private string _licenseType;
        private string _siteLink;
        private string _licenseText;
        private RelayCommand _openLinkCommand;

        /// <summary>
        /// The constructor is private so that instances come only from ReadFrom. The command is
        /// built before SiteLink is set, which works because its CanExecute reads SiteLink each
        /// time it is called.
        /// </summary>
        private ThirdPartyModuleViewModel()
        {
            this.OpenLinkCommand = new RelayCommand(this.OnOpenLinkExecute, this.OnOpenLinkCanExecute);
        }

        public string Name
        {
            get { return _name; }
            private set { _name = value; }
        }

        public string LicenseType
        {
            get { return _licenseType; }
            private set { _licenseType = value; }
        }

        public string SiteLink
        {
            get { return _siteLink; }
            private set { _siteLink = value; }
        }

        public string LicenseText
        {
            get { return _licenseText; }
            private set { _licenseText = value; }
        }

        public RelayCommand OpenLinkCommand
        {
            get { return _openLinkCommand; }
            private set { _openLinkCommand = value; }
        }

        public static ThirdPartyModuleViewModel ReadFrom(Stream stream)
        {
            var tpm = new XmlDocument();
            var tpmDetails = new ThirdPartyModuleViewModel();

            tpm.Load(stream);

            // Only the first element with the module tag is read. If there is none, indexing gives
            // null and the next line throws; it also throws if any of the three attributes is
            // missing.
            var moduleNode = tpm.GetElementsByTagName(Resources.ThirdPartyModulesDialog.Tag_ModuleNode)[0];
            tpmDetails.SiteLink = moduleNode.Attributes[Resources.ThirdPartyModulesDialog.Attibute_Site].Value; 
            tpmDetails.Name = moduleNode.Attributes[Resources.ThirdPartyModulesDialog.Attibute_Name].Value;
            tpmDetails.LicenseType = moduleNode.Attributes[Resources.ThirdPartyModulesDialog.Attibute_LicenseType].Value;
            // Trimming removes the whitespace and line breaks around the license text in the XML
            // element.
            tpmDetails.LicenseText = moduleNode.InnerText.Trim();           

            return tpmDetails;
        }


        #region private methods

        private void OnOpenLinkExecute()
        {
            Process.Start(this.SiteLink);
        }

        private bool OnOpenLinkCanExecute()
        {
            return !string.IsNullOrEmpty(this.SiteLink);
        }

        #endregion
    }
}
