/*
 * Describes one third-party module, read from an XML stream: its name, license type, site link and
 * license text. ReadFrom is the only way to create an instance, because the constructor is
 * private. The properties are filled only there, and OpenLinkCommand opens the site link, enabled
 * only when a link was read.
 */
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.CommandWpf;
using System;
using System.Diagnostics;
using System.Xml;

namespace Manager.ViewModel
{
    public class ThirdPartyModuleViewModel : ViewModelBase
    {

        #region Constructor

        /// <summary>
        /// The command is created before ReadFrom fills the properties; its CanExecute reads
        /// SiteLink each time it is evaluated.
        /// </summary>
        private ThirdPartyModuleViewModel()
        {
            OpenLinkCommand = new RelayCommand(OpenLinkCommandAction, OpenLinkCommandCanExecute);
        }

        #endregion

        #region Properties

        public string Name { get; private set; }

        public string LicenseType { get; private set; }

        public string SiteLink { get; private set; }

        public string LicenseText { get; private set; }

        #endregion


        #region Commands

        public RelayCommand OpenLinkCommand { get; private set; }

        #endregion

        #region Public Static Methods

        public static ThirdPartyModuleViewModel ReadFrom(System.IO.Stream stream)
        {
            XmlDocument xmlDoc = new XmlDocument();
            var viewModel = new ThirdPartyModuleViewModel();
            xmlDoc.Load(stream);
            // Takes the first Module element anywhere in the document. If there is no such
            // element, or it lacks the Name, License or Link attribute, a NullReferenceException
            // is thrown.
            XmlNode node = xmlDoc.GetElementsByTagName("Module")[0];
            viewModel.Name = node.Attributes["Name"].Value;
            viewModel.LicenseType = node.Attributes["License"].Value;
            viewModel.SiteLink = node.Attributes["Link"].Value;
            // InnerText joins the text of all descendants, so nested markup is flattened before
            // trimming.
            viewModel.LicenseText = node.InnerText.Trim();

            return viewModel;
        }

        #endregion

        #region Private Methods

        private void OpenLinkCommandAction()
        {
            // Hands SiteLink directly to Process.Start as the name of the thing to start.
            System.Diagnostics.Process.Start(SiteLink);
        }
        private bool OpenLinkCommandCanExecute()
        {
            // Disabled when the link is null or empty; because SiteLink is set only in ReadFrom,
            // the result does not change after loading.
            return !string.IsNullOrEmpty(SiteLink);
        }

        #endregion
    }
}
