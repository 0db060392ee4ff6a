/*
 * Handles printer-port management and writes XML files for the plugin. Each port method borrows an
 * engine item through GetFirstAvailableEngineItem inside a using block, opens that engine's
 * printer system, acts on it and disposes it explicitly. ChangePort then synchronizes both engine
 * pools against the engine it used. The two XML writers build an XmlDocument with a utf-8
 * declaration, add nodes through AppendXmlElement, save it, and report any exception as a false
 * return instead of throwing. SaveLabelInfoXml reads the current document, format, merge database
 * and variables from _engine, and LabelInfoVer chooses between a full label layout and a
 * variables-only layout.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PluginInterface;
using KernelModel.PluginInterface;
using SyvaTor.Interfaces.Services;
using SyvaTor.QuaneTra;
using SyvaTor.Services;
using System.Xml;
using System.IO;
using System.Globalization;
using SyvaTor.Interfaces.Entities;
using SyvaTor.Entities;

namespace SyvaTor
{
    public partial class Plugin : IPrintPluginContract, IPluginProcess, IPlugin
    {
        /// <summary>
        /// Available ports
        /// </summary>
        /// <returns>List of available printer ports</returns>
        public List<string> GetPorts()
        {
            // The engine item is held only for the duration of the using block and is disposed
            // when it ends.
            using (var pi = GetFirstAvailableEngineItem())
            {
                var printerSystem = pi.Engine.PrinterSystem();
                var enginePorts = printerSystem.Ports();
                var tcpIpPorts = printerSystem.GetTcpIpPorts();
                // TCP/IP ports are added first and engine ports after them, so callers see them in
                // that order.
                var l = new List<string>();
                l.AddRange(tcpIpPorts);
                l.AddRange(enginePorts);
                printerSystem.Dispose();
                return l;
            }
        }
        /// <summary>
        /// Sets the TCP/IP ports of the printer system
        /// </summary>
        /// <returns>The configured TCP/IP ports</returns>
        public List<string> UpdateTcpIpPorts(string[] ports)
        {
            using (var pi = GetFirstAvailableEngineItem())
            {
                var printerSystem = pi.Engine.PrinterSystem();
                printerSystem.SetTcpIpPorts(ports);
                // The ports are read back after setting them, so the result reflects what the
                // printer system holds rather than the array passed in.
                var pts = printerSystem.GetTcpIpPorts();
                var l = new List<string>();
                l.AddRange(pts);
                printerSystem.Dispose();
                return l;
            }
        }
        /// <summary>
        /// Port of the printer configured.
        /// </summary>
        /// <param name="oldFullName">Full name of the printer whose port changes.</param>
        /// <param name="port">This is the new port of the printer.</param>
        public void ChangePort(string oldFullName, string port)
        {
            using (var pi = GetFirstAvailableEngineItem())
            {
                var printerSystem = pi.Engine.PrinterSystem();
                // A leading double backslash is stripped and signalled through the third argument.
                // For example, "\\server\queue" is passed as "server\queue" with true, while
                // "LPT1:" is passed unchanged with false.
                printerSystem.ChangePort(oldFullName, port.StartsWith(@"\\") ? port.Substring(2) : port, port.StartsWith(@"\\"));
                printerSystem.Dispose();
                // Both pools are synchronized against the engine that made the change, primary
                // first and then secondary.
                primaryEnginesPool.SynchronizePrinters(pi.Engine);
                secondaryEnginesPool.SynchronizePrinters(pi.Engine);
            }
        }
        /// <summary>
        /// Forces all print engines to stop
        /// </summary>
        public void UpdatePrinterSettings()
        {
            // The primary pool is stopped before the secondary pool, and nothing here restarts
            // either of them.
            primaryEnginesPool.ForceEnginesStop();
            secondaryEnginesPool.ForceEnginesStop();
        }
        /// <summary>
        /// Add a node
        /// </summary>
        /// <param name="doc">Document</param>
        /// <param name="parent">Parent node</param>
        /// <param name="tag">Tag</param>
        /// <param name="attrName">Attribute name</param>
        /// <param name="attrValue">Value of the attribute</param>
        /// <returns>New node</returns>
        XmlNode AppendXmlElement(XmlDocument doc, XmlNode parent, string tag, string attrName, string attrValue)
        {
            XmlAttribute xa = default;

            // The parent may be the XmlDocument itself, and then the new element becomes the root.
            // An XmlDocument accepts only one document element, so a second call with the document
            // as parent would throw.
            var n = parent.AppendChild(doc.CreateElement(tag));
            xa = doc.CreateAttribute(attrName);
            xa.Value = attrValue;
            // AppendChild returns the new element, whose Attributes collection exists. The check
            // only guards the general XmlNode type.
            if (n.Attributes != null)
            {
                n.Attributes.Append(xa);
            }
            return n;
        }
        /// <summary>
        /// Saves the client ids to an XML file in the data folder
        /// </summary>
        /// <returns>The operation was completed</returns>
        bool SaveClientIdsFile()
        {
            XmlNode xn = default;
            string[] vid = default;
            int index = default;
            string label = default;

            try
            {
                var doc = new XmlDocument();
                // The declaration is appended before the root element so that it comes first in
                // the saved file.
                doc.AppendChild(doc.CreateXmlDeclaration(@"1.0", @"utf-8", string.Empty));
                // The root is <Variable Type="Value">, and each client id becomes an <Id> child of
                // it.
                xn = AppendXmlElement(doc, doc, @"Variable", @"Type", @"Value");
                vid = ClientIds.Split(new char[] { '\u0002' }, StringSplitOptions.RemoveEmptyEntries);
                index = 0;
                while (index < vid.Length)
                {
                    label = vid[index];
                    xn.AppendChild(doc.CreateElement(@"Id")).InnerText = label;
                    index++;
                }
                // Variables.xml in the kernel data folder is written with the same name each time.
                doc.Save(Path.Combine(kernel.DataPath, @"Variables.xml"));
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Saves the label information of the current document to an XML file
        /// </summary>
        /// <param name="status">Document status</param>
        /// <param name="fileName">File name</param>
        /// <returns>The operation was completed</returns>
        bool SaveLabelInfoXml(string status, string fileName)
        {
            try
            {
                var doc = new XmlDocument();
                doc.AppendChild(doc.CreateXmlDeclaration(@"1.0", @"utf-8", string.Empty));

                // LabelInfoVer selects the full <Label> layout; otherwise only the variable
                // definitions are written.
                if (LabelInfoVer)
                {
                    // Each format setting is written as its own element under <LabelInfo>, with
                    // the setting held in a value attribute.
                    var root = AppendXmlElement(doc, doc, @"Label", "version", "1.0");
                    var de = root.AppendChild(doc.CreateElement(@"LabelInfo"));
                    AppendXmlElement(doc, de, @"status", "value", _engine.DocumentStatusToString(status));
                    var format = _engine.Doc.Format;
                    AppendXmlElement(doc, de, @"documentFilename", "value", Path.GetFileName(_engine.Doc.Name));
                    AppendXmlElement(doc, de, @"AutomaticMargins", "value", format.AutomaticMargins.ToString());
                    AppendXmlElement(doc, de, @"AutoSize", "value", format.AutoSize.ToString());
                    // Numbers are formatted with the invariant culture, so decimals use '.'
                    // whatever the machine's locale. Booleans use plain ToString and come out as
                    // "True" or "False".
                    AppendXmlElement(doc, de, @"ColumnCount", "value", format.ColumnCount.ToString(CultureInfo.InvariantCulture));
                    AppendXmlElement(doc, de, @"RowCount", "value", format.RowCount.ToString(CultureInfo.InvariantCulture));
                    AppendXmlElement(doc, de, @"HorizontalGap", "value", format.HorizontalGap.ToString(CultureInfo.InvariantCulture));
                    AppendXmlElement(doc, de, @"verticalGap", "value", format.VerticalGap.ToString(CultureInfo.InvariantCulture));
                    AppendXmlElement(doc, de, @"pageHeight", "value", format.PageHeight.ToString(CultureInfo.InvariantCulture));
                    AppendXmlElement(doc, de, @"pageWidth", "value", format.PageWidth.ToString(CultureInfo.InvariantCulture));
                    AppendXmlElement(doc, de, @"labelHeight", "value", format.LabelHeight.ToString(CultureInfo.InvariantCulture));
                    AppendXmlElement(doc, de, @"labelWidth", "value", format.LabelWidth.ToString(CultureInfo.InvariantCulture));
                    AppendXmlElement(doc, de, @"marginLeft", "value", format.MarginLeft.ToString(CultureInfo.InvariantCulture));
                    AppendXmlElement(doc, de, @"marginTop", "value", format.MarginTop.ToString(CultureInfo.InvariantCulture));
                    AppendXmlElement(doc, de, @"portrait", "value", format.Portrait.ToString());
                    AppendXmlElement(doc, de, @"paperName", "value", format.PaperName);
                    AppendXmlElement(doc, de, @"paperType", "value", format.PaperType.ToString(CultureInfo.InvariantCulture));
                    AppendXmlElement(doc, de, @"stockName", "value", format.StockName);
                    AppendXmlElement(doc, de, @"stockType", "value", format.StockType);
                    AppendXmlElement(doc, de, @"supportName", "value", format.SupportName);
                    AppendXmlElement(doc, de, @"supportType", "value", format.SupportType.ToString(CultureInfo.InvariantCulture));
                    AppendXmlElement(doc, de, @"formatMeasureSystem", "value", _engine.Opts.MeasureSystem.ToString());
                    AppendXmlElement(doc, de, @"formatSharedVariablePath", "value", _engine.Opts.DefaultSharedVarPath.ToString(CultureInfo.InvariantCulture));
                    // The format object is disposed only after its last property has been read.
                    format.Dispose();
                    // CollectionData is written only when OpenMergeDatabase is set and the
                    // database is open; otherwise the element is absent.
                    if (OpenMergeDatabase)
                    {
                        var db = _engine.Doc.Database;
                        if (db.IsOpen)
                        {
                            var data = root.AppendChild(doc.CreateElement("CollectionData"));
                            // CDATA sections keep connection strings and queries that contain
                            // markup characters readable, without entity escaping.
                            data.AppendChild(doc.CreateElement("Connection")).AppendChild(doc.CreateCDataSection(db.ConnectionString));
                            data.AppendChild(doc.CreateElement("Query")).AppendChild(doc.CreateCDataSection(db.QueryString));
                            data.AppendChild(doc.CreateElement("QueryFile")).AppendChild(doc.CreateCDataSection(db.QueryFileName));
                        }
                        // The database object is disposed whether it was open or not.
                        db.Dispose();
                    }

                    var variables = root.AppendChild(doc.CreateElement(@"Variables"));
                    // One Variable element is written for each entry of OriginalVars, in
                    // enumeration order.
                    foreach (var v0 in _engine.OriginalVars)
                    {
                        var variable = variables.AppendChild(doc.CreateElement(@"Variable"));
                        variable.AppendChild(doc.CreateElement(@"variableType")).InnerText = v0.TypeName;
                        variable.AppendChild(doc.CreateElement(@"variableName")).InnerText = v0.Name;
                        variable.AppendChild(doc.CreateElement(@"variableMask")).InnerText = v0.Mask;
                        variable.AppendChild(doc.CreateElement(@"variableMinLength")).InnerText = v0.MinLength.ToString(CultureInfo.InvariantCulture);
                        variable.AppendChild(doc.CreateElement(@"variableLength")).InnerText = v0.Length.ToString(CultureInfo.InvariantCulture);
                        variable.AppendChild(doc.CreateElement(@"variableValue")).InnerText = v0.Value;
                        variable.AppendChild(doc.CreateElement(@"variablePrompt")).InnerText = v0.Prompt;
                        variable.AppendChild(doc.CreateElement(@"variableDisplayInForm")).InnerText = v0.DisplayInForm.ToString();
                        variable.AppendChild(doc.CreateElement(@"variableOutputMask")).InnerText = v0.OutputMask;
                        variable.AppendChild(doc.CreateElement(@"variablePrefix")).InnerText = v0.Prefix;
                        variable.AppendChild(doc.CreateElement(@"variableSuffix")).InnerText = v0.Suffix;

                        // There are three pick-list forms. The options can come from another
                        // variable, from the variable's own list, or there is no list, which is
                        // marked usaPickList="false".
                        if (v0.PickListUse)
                        {
                            var l = new List<string>();
                            var vpl = v0.VarPickList;
                            // When VariableName is set, the options are taken from the value of
                            // the variable with that name, and usaPickList is "true".
                            if (!string.IsNullOrEmpty(vpl.VariableName))
                            {
                                var lv = AppendXmlElement(doc, variable, "varPickList", "usaPickList", "true");
                                // The name match uses string.Equals, which is ordinal and
                                // case-sensitive. If no variable matches, the varPickList element
                                // is written with no options.
                                var v1 = _engine.OriginalVars.FirstOrDefault(vr => vr.Name.Equals(vpl.VariableName));
                                if (v1 != null)
                                {
                                    // The source value is split on VariableSeparator, and
                                    // VariableDefaultTagItem is stripped from the front of each
                                    // part. For example, value "#A;B" with separator ";" and tag
                                    // "#" splits into "#A" and "B", and the options become "A" and
                                    // "B".
                                    var values = v1.Value.Split(new string[] { vpl.VariableSeparator }, StringSplitOptions.RemoveEmptyEntries);
                                    foreach (var value in values)
                                    {
                                        var capture = vpl.VariableDefaultTagItem;
                                        if (!string.IsNullOrEmpty(capture) && value.StartsWith(capture))
                                        {
                                            l.Add(value.Substring(capture.Length));
                                        }
                                        else
                                        {
                                            l.Add(value);
                                        }
                                    }
                                }
                                foreach (var value in l)
                                {
                                    lv.AppendChild(doc.CreateElement("varOption")).AppendChild(doc.CreateCDataSection(value));
                                }
                            }
                            else
                            {
                                // The usaPickList attribute holds the list's name, or "pickList"
                                // when the list is unnamed.
                                var listName = string.IsNullOrEmpty(vpl.Name) ? "pickList" : vpl.Name;
                                var pickListElement = AppendXmlElement(doc, variable, "varPickList", "usaPickList", listName);
                                // varPath is written only for named shared lists, built from
                                // DefaultSharedVarPath plus the name and ".lst".
                                if (!string.IsNullOrEmpty(vpl.Name) && vpl.Shared)
                                {
                                    var path = Path.Combine(_engine.Opts.DefaultSharedVarPath, vpl.Name + ".lst");
                                    pickListElement.AppendChild(doc.CreateElement("varPath")).InnerText = path;
                                }
                                if (vpl.Shared)
                                {
                                    // LoadSharedList is called before Count and GetValue are read,
                                    // so for shared lists the options are read after loading.
                                    vpl.LoadSharedList();
                                }
                                for (var i = 0; i < vpl.Count; i++)
                                {
                                    l.Add(vpl.GetValue(i));
                                }
                                foreach (var value in l)
                                {
                                    pickListElement.AppendChild(doc.CreateElement("varOption")).AppendChild(doc.CreateCDataSection(value));
                                }
                            }
                        }
                        else
                        {
                            var pickList = AppendXmlElement(doc, variable, "varPickList", "usaPickList", "false");
                        }
                    }
                }
                else
                {
                    // This layout has root <Variables version="1.0"> and six fields per variable.
                    // It writes no format, database or pick-list data.
                    var root = AppendXmlElement(doc, doc, @"Variables", "version", "1.0");
                    foreach (var v0 in _engine.OriginalVars)
                    {
                        var variable = root.AppendChild(doc.CreateElement(@"Variable"));
                        variable.AppendChild(doc.CreateElement(@"variableType")).InnerText = v0.TypeName;
                        variable.AppendChild(doc.CreateElement(@"variableName")).InnerText = v0.Name;
                        variable.AppendChild(doc.CreateElement(@"variableMask")).InnerText = v0.Mask;
                        variable.AppendChild(doc.CreateElement(@"variableMinLength")).InnerText = v0.MinLength.ToString(CultureInfo.InvariantCulture);
                        variable.AppendChild(doc.CreateElement(@"variableLength")).InnerText = v0.Length.ToString(CultureInfo.InvariantCulture);
                        variable.AppendChild(doc.CreateElement(@"variableOutputMask")).InnerText = v0.OutputMask;
                    }
                }

                // The file is written to the path the caller supplies.
                doc.Save(fileName);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
