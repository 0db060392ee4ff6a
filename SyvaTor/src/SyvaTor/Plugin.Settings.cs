/*
 * Reads and writes the plugin's XML settings file (SettingsFile), whose root is QuaneTra.
 * LoadSettings first copies the File element whose name attribute equals f into per-label
 * properties, and then reads document-wide settings: the printer list, account values, timeouts
 * and engine limits. Out-of-range numbers are clamped or replaced with defaults as they are read.
 * SaveSettings rebuilds the per-file values through Common.Utils.PrepareToWrite, writing booleans
 * as 0/1 so that LoadSettings can read them back. Both methods take LockObject around work on the
 * printer list.
 */
using KernelModel.PluginInterface;
using KernelModel.Utils;
using PluginInterface;
using Dravenex;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Xml;

namespace SyvaTor
{
    public partial class Plugin : IPrintPluginContract, IPluginProcess
    {
        /// <summary>
        /// f selects the File element by its name attribute, and the path that is loaded is always
        /// SettingsFile; if that file does not exist, nothing changes except the two trace calls.
        /// </summary>
        private void LoadSettings(string f)
        {
            TraceManager.Instance.WriteInfo(Sentinel, TracingLevel.Debug, Name, "Begin LoadXmlSettings {0}", SettingsFile);
            if (File.Exists(SettingsFile))
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(SettingsFile);
                // If no File element matches f, every per-file property below keeps its current
                // value, but the document-wide settings after this block are still read.
                XmlNode node = doc.SelectSingleNode(string.Format(CultureInfo.InvariantCulture, "/QuaneTra/File[@name='{0}']", (object)f));
                if (node != null)
                {
                    XmlElement omsConfig;
                    if ((omsConfig = node["Label"]) != null)
                    {
                        Label = omsConfig.InnerText;
                    }
                    if ((omsConfig = node["SpecificLabelsPath"]) != null)
                    {
                        SpecificLabelsPath = omsConfig.InnerText;
                    }
                    // Boolean elements are stored as integers, and int.Parse followed by
                    // Convert.ToBoolean maps any nonzero value to true; text that is not an
                    // integer, such as "true", throws instead of being skipped.
                    if ((omsConfig = node["IsSpecificLabelsPath"]) != null)
                    {
                        IsSpecificLabelsPath = Convert.ToBoolean(int.Parse(omsConfig.InnerText));
                    }
                    if ((omsConfig = node["Printer"]) != null)
                    {
                        Printer = omsConfig.InnerText;
                    }
                    // Quantity, LabelCopy, PageCopy, Intercut and StartLabel use int.Parse, so an
                    // empty or non-numeric element throws a FormatException out of LoadSettings.
                    if ((omsConfig = node["Quantity"]) != null)
                    {
                        Quantity = int.Parse(omsConfig.InnerText);
                    }
                    if ((omsConfig = node["LabelCopy"]) != null)
                    {
                        LabelCopy = int.Parse(omsConfig.InnerText);
                    }
                    if ((omsConfig = node["PageCopy"]) != null)
                    {
                        PageCopy = int.Parse(omsConfig.InnerText);
                    }
                    if ((omsConfig = node["Intercut"]) != null)
                    {
                        Intercut = int.Parse(omsConfig.InnerText);
                    }
                    if ((omsConfig = node["StartLabel"]) != null)
                    {
                        StartLabel = int.Parse(omsConfig.InnerText);
                    }
                    if ((omsConfig = node["ClearOnLoad"]) != null)
                    {
                        ClearOnLoad = Convert.ToBoolean(int.Parse(omsConfig.InnerText));
                    }
                    if ((omsConfig = node["OpenMergeDatabase"]) != null)
                    {
                        OpenMergeDatabase = Convert.ToBoolean(int.Parse(omsConfig.InnerText));
                    }
                    if ((omsConfig = node["RefreshTableLookupBeforePrinting"]) != null)
                    {
                        RefreshTableLookupBeforePrinting = Convert.ToBoolean(int.Parse(omsConfig.InnerText));
                    }
                    if ((omsConfig = node["ImageMode"]) != null)
                    {
                        int value = 0;
                        if (int.TryParse(omsConfig.InnerText, out value))
                        {
                            ImageMode = value;

                            // Only 0 through 3 and the special value 1000 are kept; for example 5
                            // or -1 becomes 0, while 1000 is left as is.
                            if (ImageMode > 3 || ImageMode < 0)
                            {
                                if (ImageMode != 1000)
                                {
                                    ImageMode = 0;
                                }
                            }
                        }
                    }
                    if ((omsConfig = node["ImagePath"]) != null)
                    {
                        ImagePath = omsConfig.InnerText;
                    }
                    // The fallback is applied after reading, so both a missing ImagePath element
                    // and an empty one end up as the shared Common Documents folder.
                    if (String.IsNullOrEmpty(ImagePath))
                    {
                        ImagePath = Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments);
                    }
                    if ((omsConfig = node["ImageName"]) != null)
                    {
                        int value = 0;
                        if (int.TryParse(omsConfig.InnerText, out value))
                        {
                            ImageName = value;

                            // Only 0, 1, 16 and 17 are accepted; any other parsed number, such as
                            // 2, resets ImageName to 0.
                            if (ImageName != 0 && ImageName != 1 && ImageName != 16 && ImageName != 17)
                            {
                                ImageName = 0;
                            }
                        }
                    }
                    if ((omsConfig = node["ImageFormat"]) != null)
                    {
                        ImageFormat = omsConfig.InnerText;
                    }
                    if ((omsConfig = node["ImageSize"]) != null)
                    {
                        // TryParse overwrites the initial value even on failure, so the 100 here
                        // (and the 300 and 1 below) never reaches the property; only a successful
                        // parse changes ImageSize.
                        short value = 100;
                        if (short.TryParse(omsConfig.InnerText, out value))
                        {
                            ImageSize = value;
                        }
                    }
                    if ((omsConfig = node["PrintTimeout"]) != null)
                    {
                        int value = 0;
                        if (Int32.TryParse(omsConfig.InnerText, out value))
                        {
                            PrintTimeout = value;
                        }
                    }
                    if ((omsConfig = node["PdfQuality"]) != null)
                    {
                        int value = 300;
                        if (Int32.TryParse(omsConfig.InnerText, out value))
                        {
                            PdfQuality = value;
                        }
                    }
                    if ((omsConfig = node["PdfMode"]) != null)
                    {
                        int value = 1;
                        if (Int32.TryParse(omsConfig.InnerText, out value))
                        {
                            PdfMode = value;
                        }
                    }

                    TraceManager.Instance.WriteInfo(Sentinel, TracingLevel.Debug, Name, "LoadXml Printer : {2}, Qty : {3}, MaxPrinter {4}", Label, Printer, Quantity, LabelCopy, PageCopy, MaxPrinters);
                }


                // The license limit caps how many printers can stay enabled; currentPrinterNum
                // counts enabled entries in document order.
                int maxPrinters = kernel.LicenseService.MaxPrinters;
                int currentPrinterNum = 0;

                #region printer settings
                XmlNodeList printerList = doc.SelectNodes("/QuaneTra/PrinterList/Printer");
                // The list is rebuilt only when at least one Printer element exists; with none,
                // the current Printers collection is left as it was.
                if (printerList != null && printerList.Count > 0)
                {
                    // Clearing and refilling happen under the same LockObject that SaveSettings
                    // holds while writing the list, so neither method sees a half-built
                    // collection.
                    lock (LockObject)
                    {
                        Printers.Clear();
                        for (int i = 0; i < printerList.Count; i++)
                        {
                            XmlAttributeCollection collection = printerList[i].Attributes;
                            if (collection != null)
                            {
                                // Every Printer element needs a Name attribute; Alias defaults to
                                // empty, and a missing Enabled attribute means disabled.
                                string printerName = collection["Name"].InnerText;
                                string alias = collection["Alias"] == null ? string.Empty : collection["Alias"].InnerText;
                                bool enabled = collection["Enabled"] != null && Convert.ToBoolean(int.Parse(collection["Enabled"].InnerText));
                                if (enabled)
                                {
                                    // Printers marked enabled after the license limit is reached
                                    // are loaded as disabled; for example, with maxPrinters 2 and
                                    // three enabled entries, the third is stored with enabled
                                    // false.
                                    if (currentPrinterNum >= maxPrinters)
                                    {
                                        enabled = false;
                                    }

                                    currentPrinterNum++;
                                }
                                // A missing CopyOfLabel attribute gives 0, and a present but
                                // non-numeric one throws.
                                int copyOfLabel = collection["CopyOfLabel"] == null ? 0 : int.Parse(collection["CopyOfLabel"].InnerText);

                                //Load trays from settings
                                List<PrinterTrayItem> listTray = new List<PrinterTrayItem>();
                                if (printerList[i].HasChildNodes)
                                {
                                    // Trays are read from the children of the printer's first
                                    // child node only; a child without a Name attribute, or with
                                    // an empty one, is skipped.
                                    foreach (XmlNode trayNode in printerList[i].FirstChild.ChildNodes)
                                    {
                                        if (!string.IsNullOrEmpty(trayNode.Attributes["Name"]?.InnerText))
                                        {
                                            // Each tray keeps only the part of the printer name
                                            // before the first comma, so "PrinterA,Port1" gives
                                            // trays owned by "PrinterA".
                                            listTray.Add(new PrinterTrayItem(printerName.Split(',')[0], trayNode.Attributes["Name"].InnerText, trayNode.Attributes["Alias"]?.InnerText ?? string.Empty));
                                        }
                                    }
                                }
                                Printers.Add(new PrinterItem(printerName, alias, enabled, copyOfLabel, false) { Trays = listTray });
                            }
                        }
                    }
                }
                #endregion printer settings

                #region server settings
                XmlNode userNode = doc.SelectSingleNode("/QuaneTra/UserAccount/User");
                if (userNode != null)
                {
                    LasUser = userNode.InnerText;
                }

                // User is read before Password because LasUser is passed to
                // StringHelper.FromBeCode together with the stored password text; if no User
                // element exists, the earlier LasUser value is used.
                XmlNode passwordNode = doc.SelectSingleNode("/QuaneTra/UserAccount/Password");
                if (passwordNode != null)
                {
                    LasPassword = StringHelper.FromBeCode(passwordNode.InnerText, LasUser);
                }

                XmlNode labelNode = doc.SelectSingleNode("/QuaneTra/UserAccount/LasPathLab");
                if (labelNode != null)
                {
                    LasPathLab = labelNode.InnerText;
                }

                // LasHistoryMask, LoadLabelPrinter and LoadPrinterSetup use int.Parse, so
                // non-numeric text in these elements throws.
                XmlNode historyMask = doc.SelectSingleNode("/QuaneTra/UserAccount/LasHistoryMask");
                if (historyMask != null)
                {
                    LasHistoryMask = int.Parse(historyMask.InnerText);
                }

                XmlNode loadLabelPrinter = doc.SelectSingleNode("/QuaneTra/UserAccount/LoadLabelPrinter");
                if (loadLabelPrinter != null)
                {
                    LoadLabelPrinter = Convert.ToBoolean(int.Parse(loadLabelPrinter.InnerText));
                }

                XmlNode loadPrinterSetup = doc.SelectSingleNode("/QuaneTra/UserAccount/LoadPrinterSetup");
                if (loadPrinterSetup != null)
                {
                    LoadPrinterSetup = Convert.ToBoolean(int.Parse(loadPrinterSetup.InnerText));
                }

                XmlNode useServerLogServicesNode = doc.SelectSingleNode("/QuaneTra/UseServerLogServices");
                if (useServerLogServicesNode != null)
                {
                    int value = 0;
                    if (int.TryParse(useServerLogServicesNode.InnerText, out value))
                    {
                        // The stored flag is inverted: UseServerLogServices 1 sets UseLppa to
                        // false, and 0 sets it to true.
                        UseLppa = !Convert.ToBoolean(value);
                    }
                }

                XmlNode maxQuantityNode = doc.SelectSingleNode("/QuaneTra/MaxQuantity");
                if (maxQuantityNode != null)
                {
                    int maxQuantity = 0;
                    // Non-numeric text and any value below 1 both mean no limit; "0" or "abc"
                    // gives int.MaxValue, while "50" gives 50.
                    if (!int.TryParse(maxQuantityNode.InnerText, out maxQuantity))
                    {
                        MaxQuantity = int.MaxValue;
                    }
                    else
                    {
                        MaxQuantity = maxQuantity;
                        if (MaxQuantity < 1)
                            MaxQuantity = int.MaxValue;
                    }
                }

                XmlElement timeoutNode = doc.SelectSingleNode("/QuaneTra/OperationTimeout") as XmlElement;
                if (timeoutNode != null)
                {
                    int timeout;
                    // A valid value sets both timeouts, with negatives raised to 0, and unparsable
                    // text sets both to 0; this must run before PrintingTimeout is read, which
                    // uses OperationTimeout as its floor.
                    PrintingTimeout = OperationTimeout = int.TryParse(timeoutNode.InnerText.Trim(), out timeout) ? Math.Max(timeout, 0) : 0;
                }

                timeoutNode = doc.SelectSingleNode("/QuaneTra/PrintingTimeout") as XmlElement;
                if (timeoutNode != null)
                {
                    int timeout;
                    // PrintingTimeout is never lower than OperationTimeout; with OperationTimeout
                    // 30, a PrintingTimeout of 10 or unparsable text becomes 30, and 45 stays 45.
                    PrintingTimeout = int.TryParse(timeoutNode.InnerText.Trim(), out timeout) ? Math.Max(timeout, OperationTimeout) : OperationTimeout;
                }
                #endregion server settings

                XmlNode restart = doc.SelectSingleNode("/QuaneTra/RestartPrintEngine");
                if (restart != null)
                {
                    int value = 0;
                    if (int.TryParse(restart.InnerText, out value))
                    {
                        RestartPrintEngine = Convert.ToBoolean(value);
                    }
                }

                XmlNode buffering = doc.SelectSingleNode("/QuaneTra/JobBuffering");
                if (buffering != null)
                {
                    int value = 0;
                    if (int.TryParse(buffering.InnerText, out value))
                    {
                        JobBuffering = value;
                    }
                }

                XmlNode maxEngines = doc.SelectSingleNode("/QuaneTra/MaxEngines");
                if (maxEngines != null)
                {
                    int value = 0;
                    if (int.TryParse(maxEngines.InnerText, out value))
                    {
                        // Parsed values are clamped to the range 1 to 100, for example 0 becomes 1
                        // and 250 becomes 100, while unparsable text falls back to
                        // ServiceSettings.DefaultPrintEnginesCount.
                        MaxEngines = value;
                        if (MaxEngines < 1)
                            MaxEngines = 1;
                        if (MaxEngines > 100)
                            MaxEngines = 100;
                    }
                    else
                        MaxEngines = ServiceSettings.DefaultPrintEnginesCount;
                }
                // This runs whenever the settings file exists, even without a MaxEngines element,
                // using the current MaxEngines value; the kernel never gets fewer than the default
                // engine count.
                kernel.MaxConcurrencyLevel = Math.Max(MaxEngines, ServiceSettings.DefaultPrintEnginesCount);

                XmlNode triggerForm = doc.SelectSingleNode("/QuaneTra/TriggerForm");
                if (triggerForm != null)
                {
                    int value = 0;
                    if (int.TryParse(triggerForm.InnerText, out value))
                    {
                        TriggerForm = Convert.ToBoolean(value);
                    }
                }

                XmlNode ner = doc.SelectSingleNode("/QuaneTra/EngineRebootInterval");
                if (ner != null)
                {
                    int value = 0;
                    // A parsed interval has a floor of 60, so "30" becomes 60, while unparsable
                    // text gives 60 * 60 * 4 = 14400.
                    EngineRebootInterval = int.TryParse(ner.InnerText, out value) ? Math.Max(value, 60) : 60 * 60 * 4;
                }

                XmlNode packerDeviceSettings = doc.SelectSingleNode("/QuaneTra/LabelInfoVer");
                if (packerDeviceSettings != null)
                {
                    int value = 0;
                    if (int.TryParse(packerDeviceSettings.InnerText, out value))
                    {
                        LabelInfoVer = Convert.ToBoolean(value);
                    }
                }

                XmlNode closeLabelOnTimerSettings = doc.SelectSingleNode("/QuaneTra/CloseLabelsOnTimer");
                if (closeLabelOnTimerSettings != null)
                {
                    int value = 0;
                    if (int.TryParse(closeLabelOnTimerSettings.InnerText, out value))
                    {
                        CloseLabelsOnTimer = value;
                        // 0 is stored unchanged, and any other number is clamped to 300 through
                        // 18000; for example 100 or -5 becomes 300, and 20000 becomes 18000.
                        if (CloseLabelsOnTimer != 0)
                        {
                            if (CloseLabelsOnTimer < 300)
                            {
                                CloseLabelsOnTimer = 300;
                            }
                            if (CloseLabelsOnTimer > 18000)
                            {
                                CloseLabelsOnTimer = 18000;
                            }
                        }
                    }
                    else
                    {
                        // Unparsable text gives 300 rather than 0.
                        CloseLabelsOnTimer = 300;
                    }
                }

                XmlNode useCsEvents = doc.SelectSingleNode("/QuaneTra/UseCsEvents");
                if (useCsEvents != null)
                {
                    int value = 0;
                    if (int.TryParse(useCsEvents.InnerText, out value))
                    {
                        UseCsEvents = Convert.ToBoolean(value);
                    }
                }

                XmlNode retryPrintSettings = doc.SelectSingleNode("/QuaneTra/RetryPrint");
                if (retryPrintSettings != null)
                {
                    int value = 0;
                    // Negative retries become 0 and unparsable text gives 1, and the result is
                    // then capped at 1200.
                    RetryPrint = int.TryParse(retryPrintSettings.InnerText, out value) ? Math.Max(value, 0) : 1;

                    if (RetryPrint > 1200)
                    {
                        RetryPrint = 1200;
                    }
                }

                XmlNode hideSpoolPrinters = doc.SelectSingleNode("/QuaneTra/HideSentinelSpoolPrinters");
                if (hideSpoolPrinters != null)
                {
                    int value = 0;
                    if (int.TryParse(hideSpoolPrinters.InnerText, out value))
                    {
                        HideSentinelSpoolPrinters = Convert.ToBoolean(value);
                    }
                }
            }
            TraceManager.Instance.WriteInfo(Sentinel, TracingLevel.Debug, Name, "End LoadXmlSettings.");
        }

        /// <summary>
        /// Writes the per-file values through the root node that Common.Utils.PrepareToWrite
        /// returns for f; the printer list and other options are written only when savePrinters is
        /// true, and doc.Save then writes to SettingsFile.
        /// </summary>
        private void SaveSettings(string f, bool savePrinters)
        {
            XmlDocument doc = null;
            XmlNode root = null;
            int val;

            doc = Common.Utils.PrepareToWrite(SettingsFile, f, "QuaneTra", ref root);
            // Free-text values (Label, SpecificLabelsPath, Printer, ImagePath) go into CDATA
            // sections, while numbers are written with the invariant culture so the int.Parse
            // calls in LoadSettings read them back.
            root.AppendChild(doc.CreateElement("Label")).AppendChild(doc.CreateCDataSection(this.Label));
            root.AppendChild(doc.CreateElement("SpecificLabelsPath")).AppendChild(doc.CreateCDataSection(this.SpecificLabelsPath));
            // Booleans are written as 1 or 0 through Convert.ToInt32, matching the
            // int-then-boolean parsing in LoadSettings.
            root.AppendChild(doc.CreateElement("IsSpecificLabelsPath")).InnerText = Convert.ToInt32(this.IsSpecificLabelsPath).ToString(CultureInfo.InvariantCulture);

            root.AppendChild(doc.CreateElement("Printer")).AppendChild(doc.CreateCDataSection(this.Printer));
            root.AppendChild(doc.CreateElement("Quantity")).InnerText = this.Quantity.ToString(CultureInfo.InvariantCulture);
            root.AppendChild(doc.CreateElement("LabelCopy")).InnerText = this.LabelCopy.ToString(CultureInfo.InvariantCulture);
            root.AppendChild(doc.CreateElement("PageCopy")).InnerText = this.PageCopy.ToString(CultureInfo.InvariantCulture);
            root.AppendChild(doc.CreateElement("Intercut")).InnerText = this.Intercut.ToString(CultureInfo.InvariantCulture);
            root.AppendChild(doc.CreateElement("StartLabel")).InnerText = this.StartLabel.ToString(CultureInfo.InvariantCulture);
            root.AppendChild(doc.CreateElement("ClearOnLoad")).InnerText = Convert.ToInt32(this.ClearOnLoad).ToString(CultureInfo.InvariantCulture);

            val = Convert.ToInt32(OpenMergeDatabase);
            root.AppendChild(doc.CreateElement("OpenMergeDatabase")).InnerText = val.ToString(CultureInfo.InvariantCulture);
            val = Convert.ToInt32(RefreshTableLookupBeforePrinting);
            root.AppendChild(doc.CreateElement("RefreshTableLookupBeforePrinting")).InnerText = val.ToString(CultureInfo.InvariantCulture);
            val = ImageMode;
            root.AppendChild(doc.CreateElement("ImageMode")).InnerText = val.ToString(CultureInfo.InvariantCulture);
            // An empty ImagePath is replaced on the property itself before writing, so the object
            // and the file both end up with the Common Documents folder.
            if (String.IsNullOrEmpty(ImagePath))
            {
                ImagePath = Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments);
            }
            root.AppendChild(doc.CreateElement("ImagePath")).AppendChild(doc.CreateCDataSection(this.ImagePath));
            val = ImageName;
            root.AppendChild(doc.CreateElement("ImageName")).InnerText = val.ToString(CultureInfo.InvariantCulture);
            // ImageFormat is written as plain text, not CDATA like the other string values.
            root.AppendChild(doc.CreateElement("ImageFormat")).InnerText = this.ImageFormat;
            root.AppendChild(doc.CreateElement("ImageSize")).InnerText = ImageSize.ToString(CultureInfo.InvariantCulture);
            val = PrintTimeout;
            root.AppendChild(doc.CreateElement("PrintTimeout")).InnerText = val.ToString(CultureInfo.InvariantCulture);
            val = PdfQuality;
            root.AppendChild(doc.CreateElement("PdfQuality")).InnerText = val.ToString(CultureInfo.InvariantCulture);
            val = PdfMode;
            root.AppendChild(doc.CreateElement("PdfMode")).InnerText = val.ToString(CultureInfo.InvariantCulture);

            if (savePrinters)
            {
                // LockObject is the same lock that LoadSettings holds while rebuilding Printers,
                // so the list cannot change while it is being written.
                lock (LockObject)
                {
                    SavePrinterList(doc);
                }

                // SaveOptionsToXml runs outside the lock, after the printer list has been written
                // into the same document.
                SaveOptionsToXml(doc);
            }

            // Nothing reaches disk until this call, so an exception in any step above leaves
            // SettingsFile unchanged by this save.
            doc.Save(SettingsFile);
        }
    }
}
