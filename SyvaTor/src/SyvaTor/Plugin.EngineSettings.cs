/*
 * Writes the plugin's engine settings and printer list into an XML settings document, and pushes
 * the configured default paths to the print engines. SaveOptionsToXml and SavePrinterList change a
 * caller-supplied XmlDocument in place. They create the account and printer-list elements when
 * missing, but most other option elements are only overwritten if already present.
 * ApplyEngineSettings borrows the first available engine, reads its default extension, may reload
 * paths from the registry, pushes the paths to the engine, records label archive availability and
 * refreshes the printer list under LockObject. SyncEngineSettings pushes the same five paths to
 * one engine and then to the primary and secondary engine pools.
 */
using System;
using System.Xml;
using System.Globalization;
using KernelModel.Utils;
using SyvaTor.QuaneTra;
using SyvaTor.Interfaces.Entities;

namespace SyvaTor
{
    public partial class Plugin
    {
        #region Private Methods

        /// <summary>
        /// Saves globals of the print engine plugin to the document.
        /// </summary>
        /// <param name="doc">Document that is supposed to be updated.</param>
        private void SaveOptionsToXml(XmlDocument doc)
        {
            // The options go where LoadSettings reads them: the account under
            // /QuaneTra/UserAccount, the other options directly under /QuaneTra.
            XmlNode mgrNode = doc.SelectSingleNode("/QuaneTra/UserAccount");

            // When the document lacks /QuaneTra/UserAccount, a new UserAccount element is appended
            // to whatever the root element is; without a root element mgrNode stays null and the
            // whole method writes nothing.
            if (mgrNode == null)
            {
                XmlElement rootNode = doc.DocumentElement;
                if (rootNode != null)
                    mgrNode = rootNode.AppendChild(doc.CreateElement("UserAccount"));
            }

            if (mgrNode != null)
            {
                // Each account value is looked up through the absolute /QuaneTra/UserAccount path
                // and appended to mgrNode only if missing, so with a QuaneTra root a later save
                // overwrites the same element instead of adding another.
                XmlNode userNode = doc.SelectSingleNode("/QuaneTra/UserAccount/User");
                if (userNode == null)
                    userNode = mgrNode.AppendChild(doc.CreateElement("User"));
                // Setting InnerText replaces any existing text or child content of the element.
                userNode.InnerText = LasUser;

                XmlNode passwordNode = doc.SelectSingleNode("/QuaneTra/UserAccount/Password");
                if (passwordNode == null)
                    passwordNode = mgrNode.AppendChild(doc.CreateElement("Password"));
                // The stored password text is the result of StringHelper.ToBeCode with the
                // password and the user name as arguments, so it depends on both values.
                passwordNode.InnerText = StringHelper.ToBeCode(LasPassword, LasUser);

                XmlNode pathLabelNode = doc.SelectSingleNode("/QuaneTra/UserAccount/LasPathLab");
                if (pathLabelNode == null)
                    pathLabelNode = mgrNode.AppendChild(doc.CreateElement("LasPathLab"));
                pathLabelNode.InnerText = LasPathLab;

                XmlNode historyMaskNode = doc.SelectSingleNode("/QuaneTra/UserAccount/LasHistoryMask");
                if (historyMaskNode == null)
                    historyMaskNode = mgrNode.AppendChild(doc.CreateElement("LasHistoryMask"));
                // Invariant culture keeps the written number independent of the current thread's
                // culture, here and in every numeric write below.
                historyMaskNode.InnerText = LasHistoryMask.ToString(CultureInfo.InvariantCulture);

                // These five path lookups are relative XPath expressions evaluated from the
                // document node, so they match only under a root element named globals; when an
                // element is absent its path is not written and no element is created.
                XmlNode labelPath = doc.SelectSingleNode("globals/QuaneTraMgr/QuaneTraLabelPath");
                if (labelPath != null)
                    labelPath.InnerText = PathLabel;

                XmlNode picturePath = doc.SelectSingleNode("globals/QuaneTraMgr/QuaneTraPicturePath");
                if (picturePath != null)
                    picturePath.InnerText = PathPicture;

                XmlNode globalVarPath = doc.SelectSingleNode("globals/QuaneTraMgr/QuaneTraGlobalVarPath");
                if (globalVarPath != null)
                    globalVarPath.InnerText = PathGlobalVar;

                XmlNode dllPath = doc.SelectSingleNode("globals/QuaneTraMgr/QuaneTraDllPath");
                if (dllPath != null)
                    dllPath.InnerText = PathDll;

                XmlNode iniFilesPath = doc.SelectSingleNode("globals/QuaneTraMgr/QuaneTraIniFilesPath");
                if (iniFilesPath != null)
                    iniFilesPath.InnerText = PathIniFiles;

                XmlNode loadLabelPrinterNode = doc.SelectSingleNode("/QuaneTra/UserAccount/LoadLabelPrinter");
                if (loadLabelPrinterNode == null)
                    loadLabelPrinterNode = mgrNode.AppendChild(doc.CreateElement("LoadLabelPrinter"));
                // The value is written as the integer from Convert.ToInt32; for a bool that is 1
                // for true and 0 for false.
                loadLabelPrinterNode.InnerText = Convert.ToInt32(LoadLabelPrinter).ToString(CultureInfo.InvariantCulture);

                XmlNode loadPrinterSetupNode = doc.SelectSingleNode("/QuaneTra/UserAccount/LoadPrinterSetup");
                if (loadPrinterSetupNode == null)
                    loadPrinterSetupNode = mgrNode.AppendChild(doc.CreateElement("LoadPrinterSetup"));
                loadPrinterSetupNode.InnerText = Convert.ToInt32(LoadPrinterSetup).ToString(CultureInfo.InvariantCulture);

                // The written value is inverted: UseLppa true writes 0 to UseServerLogServices and
                // false writes 1. From here to the end of the method, options are only overwritten
                // when their element already exists, and none is created.
                XmlNode useLppaNode = doc.SelectSingleNode("/QuaneTra/UseServerLogServices");
                if (useLppaNode != null)
                    useLppaNode.InnerText = Convert.ToInt32(!UseLppa).ToString(CultureInfo.InvariantCulture);

                XmlNode maxQuantityNode = doc.SelectSingleNode("/QuaneTra/MaxQuantity");
                if (maxQuantityNode != null)
                    maxQuantityNode.InnerText = MaxQuantity.ToString(CultureInfo.InvariantCulture);

                XmlNode restartEngineNode = doc.SelectSingleNode("/QuaneTra/RestartPrintEngine");
                if (restartEngineNode != null)
                    restartEngineNode.InnerText = Convert.ToInt32(RestartPrintEngine).ToString(CultureInfo.InvariantCulture);

                XmlNode jobBufferingNode = doc.SelectSingleNode("/QuaneTra/JobBuffering");
                if (jobBufferingNode != null)
                    jobBufferingNode.InnerText = JobBuffering.ToString(CultureInfo.InvariantCulture);

                XmlNode maxEnginesNode = doc.SelectSingleNode("/QuaneTra/MaxEngines");
                if (maxEnginesNode != null)
                    maxEnginesNode.InnerText = MaxEngines.ToString(CultureInfo.InvariantCulture);

                XmlNode triggerFormNode = doc.SelectSingleNode("/QuaneTra/TriggerForm");
                if (triggerFormNode != null)
                    triggerFormNode.InnerText = Convert.ToInt32(TriggerForm).ToString(CultureInfo.InvariantCulture);

                XmlNode rebootIntervalNode = doc.SelectSingleNode("/QuaneTra/EngineRebootInterval");
                if (rebootIntervalNode != null)
                    rebootIntervalNode.InnerText = EngineRebootInterval.ToString(CultureInfo.InvariantCulture);

                XmlNode labelInfoVerNode = doc.SelectSingleNode("/QuaneTra/LabelInfoVer");
                if (labelInfoVerNode != null)
                    labelInfoVerNode.InnerText = Convert.ToInt32(LabelInfoVer).ToString(CultureInfo.InvariantCulture);

                XmlNode labelInfoOnTimerNode = doc.SelectSingleNode("/QuaneTra/CloseLabelsOnTimer");
                if (labelInfoOnTimerNode != null)
                    labelInfoOnTimerNode.InnerText = CloseLabelsOnTimer.ToString(CultureInfo.InvariantCulture);

                XmlNode useCsEventsNode = doc.SelectSingleNode("/QuaneTra/UseCsEvents");
                if (useCsEventsNode != null)
                    useCsEventsNode.InnerText = Convert.ToInt32(UseCsEvents).ToString(CultureInfo.InvariantCulture);

                XmlNode retryNode = doc.SelectSingleNode("/QuaneTra/RetryPrint");
                if (retryNode != null)
                    retryNode.InnerText = RetryPrint.ToString(CultureInfo.InvariantCulture);

                XmlNode monitorTimeoutNode = doc.SelectSingleNode("/QuaneTra/OperationTimeout");
                // The two timeouts come from SyvaTorMonitor, not from this plugin's own
                // properties.
                if (monitorTimeoutNode != null)
                    monitorTimeoutNode.InnerText = SyvaTorMonitor.OperationTimeout.ToString(CultureInfo.InvariantCulture);

                XmlNode printingTimeoutNode = doc.SelectSingleNode("/QuaneTra/PrintingTimeout");
                if (printingTimeoutNode != null)
                    printingTimeoutNode.InnerText = SyvaTorMonitor.PrintingTimeout.ToString(CultureInfo.InvariantCulture);

                XmlNode hideNode = doc.SelectSingleNode("/QuaneTra/HideSentinelSpoolPrinters");
                if (hideNode != null)
                    hideNode.InnerText = Convert.ToInt32(HideSentinelSpoolPrinters).ToString(CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Saves the printer list to the document.
        /// </summary>
        /// <param name="doc">Document that is supposed to be updated.</param>
        private void SavePrinterList(XmlDocument doc)
        {
            XmlElement rootNode = null;
            XmlElement printerNode = null;
            XmlElement traysNode = null;

            // The printer list is rebuilt from Printers on every save rather than merged: an
            // existing PrinterList is emptied, a missing one is appended under the root element,
            // and with no root element nothing is written.
            XmlNode prnNode = doc.SelectSingleNode("/QuaneTra/PrinterList");
            if (prnNode != null)
            {
                // RemoveAll also strips any attributes of the PrinterList element, not
                // only its child printers.
                prnNode.RemoveAll();
            }
            else
            {
                rootNode = doc.DocumentElement;

                if (rootNode != null)
                    prnNode = rootNode.AppendChild(doc.CreateElement("PrinterList"));
            }

            if (prnNode != null)
            {
                // Each printer becomes a Printer element with Name, Alias, Enabled as 0 or 1,
                // and CopyOfLabel (the rotation), holding a Trays element with one Tray per tray;
                // an empty Printers collection leaves an empty PrinterList element.
                foreach (PrinterItem p in Printers)
                {
                    // Example: an enabled printer whose Rotation is 90 and which has two trays
                    // yields Enabled 1, CopyOfLabel 90 and two Tray children inside its Trays
                    // element.
                    printerNode = doc.CreateElement("Printer");
                    printerNode.SetAttribute("Name", p.Name);
                    printerNode.SetAttribute("Alias", p.Alias);
                    printerNode.SetAttribute("Enabled", Convert.ToInt32(p.Enabled).ToString(CultureInfo.InvariantCulture));
                    printerNode.SetAttribute("CopyOfLabel", p.Rotation.ToString(CultureInfo.InvariantCulture));
                    traysNode = doc.CreateElement("Trays");

                    foreach (PrinterTrayItem item in p.Trays)
                    {
                        XmlElement xtraysNode = doc.CreateElement("Tray");
                        xtraysNode.SetAttribute("Name", item.Name);
                        xtraysNode.SetAttribute("Alias", item.Alias);
                        traysNode.AppendChild(xtraysNode);
                    }

                    printerNode.AppendChild(traysNode);
                    // The printer element is attached after its Trays subtree is complete, and the
                    // document order follows the order of Printers and of each printer's Trays.
                    prnNode.AppendChild(printerNode);
                }
            }
        }

        /// <summary>
        /// Updates print engine options.
        /// </summary>
        private void ApplyEngineSettings()
        {
            // The engine item is borrowed from GetFirstAvailableEngineItem and disposed in the
            // finally block whether the steps below succeed or throw.
            IPrintEngineItem engineItem = GetFirstAvailableEngineItem();

            try
            {
                var engine = engineItem.Engine;

                // Extract the document default extension from the print engine.
                DefaultExt = engine.DefExt;

                // Reload the paths only if auto update is disabled.
                if (!IsUpdateOptionsActive)
                    LoadPathsFromRegistry();

                // Set the default paths of the print engine.
                engine.Options.DefaultDocumentPath = PathLabel;
                // The registry reload above runs before these assignments, so when options update
                // is inactive the engine receives the freshly reloaded paths rather than the
                // previous values.
                engine.Options.DefaultImagePath = PathPicture;
                engine.Options.DefaultSharedVarPath = PathGlobalVar;
                engine.Options.DefaultSpecificFormulasPath = PathDll;
                engine.Options.DefaultUserSettingsPath = PathIniFiles;

                // The LabelArchive and PrinterSystem objects obtained from the engine are disposed
                // by their using blocks before the engine item itself is disposed in the finally
                // block.
                using (LabelArchive lasOption = engine.LabelArchive())
                {
                    // LasActive reflects the archive's Available flag at the time of this call and
                    // is refreshed only when this method runs again.
                    LasActive = lasOption.Available;
                }

                using (PrinterSystem printerSystem = engine.PrinterSystem())
                {
                    // RefreshPrinterList runs while holding LockObject, so it does not overlap
                    // with other code that locks the same object.
                    lock (LockObject)
                        RefreshPrinterList(printerSystem);
                }
            }
            finally
            {
                engineItem?.Dispose();
            }
        }

        /// <summary>
        /// Synchronizes the default paths with the print engines.
        /// </summary>
        private void SyncEngineSettings()
        {
            // options starts as default(OptionsModel) and is assigned opModel before it is handed
            // to the pools.
            Structures.OptionsModel options = default(Structures.OptionsModel);

            IPrintEngineItem engineItem = GetFirstAvailableEngineItem();

            try
            {
                // These are the same five path assignments as in ApplyEngineSettings, but without
                // reading the engine's extension or reloading from the registry; the engine item
                // is disposed before the pools are synchronized.
                engineItem.Engine.Options.DefaultDocumentPath = PathLabel;

                engineItem.Engine.Options.DefaultImagePath = PathPicture;

                engineItem.Engine.Options.DefaultUserSettingsPath = PathIniFiles;

                engineItem.Engine.Options.DefaultSharedVarPath = PathGlobalVar;

                engineItem.Engine.Options.DefaultSpecificFormulasPath = PathDll;
            }
            finally
            {
                engineItem?.Dispose();
            }

            // The pools receive an OptionsModel carrying the same five path values just written to
            // the single engine.
            Structures.OptionsModel opModel = new Structures.OptionsModel();

            opModel.DefaultDocumentPath = PathLabel;
            opModel.DefaultImagePath = PathPicture;
            opModel.DefaultUserSettingsPath = PathIniFiles;
            opModel.DefaultSharedVarPath = PathGlobalVar;
            opModel.DefaultSpecificFormulasPath = PathDll;

            options = opModel;
            // The primary pool is synchronized before the secondary pool; an exception from the
            // first call skips the second.
            primaryEnginesPool.SynchronizeSettings(options);
            secondaryEnginesPool.SynchronizeSettings(options);
        }

        #endregion
    }
}
