/*
 * Handles one print request described by a dictionary of variables, turning it into a label
 * printed on a device, written to a PDF, rendered as an image file, or a pure control action such
 * as an archive reprint, a printer-management change, a queue purge or a label settings save.
 * Control runs top to bottom through a single try block. Variables are resolved, then printer,
 * tray and client are chosen. The output kind is decided and the label document is opened and
 * filled. Temporary offsets and a watermark are applied, output is produced, and those temporary
 * settings are undone. The plugin State moves from BeforePrinting to Printing and back to
 * AfterPrinting around each engine call. Any exception shuts down the print engine and may restart
 * it.
 */
using Common;
using KernelModel;
using KernelModel.PluginInterface;
using KernelModel.Utils;
using SyvaTor.QuaneTra;
using PrintCore = SyvaTor.QuaneTra;
using TrayAliasFilter = SyvaTor.AliasFilter;
using PluginInterface;
using SyvaTor.Properties;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Printing;
using System.Threading;

namespace SyvaTor
{
    public partial class Plugin : IPrintPluginContract, IPluginProcess, IPlugin
    {
        /// <summary>
        /// Returns Success or Failure. Most failure paths first store a localized message in
        /// lastError, but some, such as a failed printer selection or a failed label settings save,
        /// only write a trace. Several control requests, for example batch reprint, preview,
        /// "/nolabel" purge or a label settings save, return early without printing anything.
        /// </summary>
        public FunctionResult InternalProcess(Dictionary<string, VarItem> variables, string initialDocument)
        {
            // The filter and label are declared outside the try block because the catch block
            // needs label and filter.Alias to build its fatal error message. Both start empty, so
            // an early exception reports blank names.
            var filter = new TrayAliasFilter();
            // Each request starts from a clean monitoring state, and State is BeforePrinting until
            // the first engine call switches it to Printing.
            SyvaTorMonitor.ResetMonitoring();
            State = SyvaTorPluginState.BeforePrinting;

            var label = string.Empty;
            filter.Alias = string.Empty;
            var pathPdf = string.Empty;
            var trayName = string.Empty;
            // These PDF settings keep 0 unless the PDF licence block below assigns them. With a
            // zero pdfQuality and pdfMode, the later PDF print call receives those zeros.
            var pdfQuality = 0;
            var pdfMode = 0;
            // Starts as Direct. The Test flag is OR-ed in only when TKM_TEST_PRINT is "1" under
            // the TC licence.
            var printMode = Enums.PrintMode.Direct;

            // TKM_CLIENT_ID serves two roles. Later it is the requested image output path, and
            // under the TC licence it must be non-empty for an archive preview.
            var imageRequest = ResolveVariable(variables, "TKM_CLIENT_ID", string.Empty, 3, string.Empty);
            TraceManager.Instance.WriteInfo(Sentinel, TracingLevel.Low, Name, "SyvaTorPlugin - Efetuados pedidos aos argumentos recebidos. TKM_CLIENT_ID = {0}.", imageRequest);

            PrinterItem printerDefine;

            string pdfRequest, cpiesRequest, lpiesRequest, intercutRequest;
            int copiesL, copiesP, intercut;
            PrintCore.PrintResult res;
            string mcodes, log, printerOri;
            string path, tmp1, tmp2;
            string fileName;
            int rotation, startLabel;
            long tcArchiveLabelId, tcArchiveOrderId;
            DateTime now;
            string printerControl;
            bool clientChanged;

            try
            {
                if (TraceManager.Instance.TracingLevel > TracingLevel.None)
                    TraceManager.Instance.WriteInfo(Sentinel, TracingLevel.Medium, Name, "Criação da thread com Pid {0}.", _engine.Pid, Thread.CurrentThread.ManagedThreadId);

                // The whole PDF variable group is read only when the licence allows printing to
                // PDF. Otherwise pathPdf stays empty and no PDF output can be chosen later.
                if (kernel.LicenseService.IsPrintToPdf)
                {
                    pathPdf = ResolveVariable(variables, "TKM_PDF_PATH", string.Empty, 3, string.Empty);
                    TraceManager.Instance.WriteInfo(Sentinel, TracingLevel.Low, Name, "Efetuados pedidos aos argumentos recebidos. pdfRequest = {0}.", pathPdf);

                    // If a previous request printed to PDF and left a pending message, and this
                    // request carries no PDF path, the pending output is flushed first. Because of
                    // short-circuit evaluation, HandleFormFeed runs only when the three earlier
                    // conditions all hold, and its failure aborts the request.
                    if (WasPrintToPdf && !string.IsNullOrEmpty(pendingMessage) && string.IsNullOrEmpty(pathPdf) && !HandleFormFeed(Sentinel))
                    {
                        lastError = TraceLocalized("ErrPrintingToPdf", TracingType.Error, TracingLevel.Medium);
                        return FunctionResult.Failure;
                    }

                    // Confirma que já houve pelo menos a tentativa de envio de pedido para imprimir para um pdf.
                    WasPrintToPdf = !string.IsNullOrEmpty(pathPdf);

                    // An empty or non-numeric TKM_PDF_QUALITY falls back to the PdfQuality
                    // setting. For example, "abc" makes TryParse write 0, and the fallback then
                    // replaces it.
                    cpiesRequest = ResolveVariable(variables, "TKM_PDF_QUALITY", string.Empty, 3, string.Empty);
                    if (string.IsNullOrEmpty(cpiesRequest) || !int.TryParse(cpiesRequest, out pdfQuality))
                    {
                        pdfQuality = PdfQuality;
                    }

                    TraceManager.Instance.WriteInfo(Sentinel, TracingLevel.Low, Name,
                        "Efetuados pedidos aos argumentos recebidos. Resultado = {0}.",
                        pdfQuality);

                    // TKM_PDF_MODE follows the same rule as quality: a missing or non-numeric
                    // value uses the PdfMode setting.
                    lpiesRequest = ResolveVariable(variables, "TKM_PDF_MODE", string.Empty, 3, string.Empty);
                    if (string.IsNullOrEmpty(lpiesRequest) || !int.TryParse(lpiesRequest, out pdfMode))
                    {
                        pdfMode = PdfMode;
                    }

                    TraceManager.Instance.WriteInfo(Sentinel, TracingLevel.Low, Name,
                        "Efetuados pedidos aos argumentos recebidos. Resultado = {0}.",
                        pdfMode);
                }

                // Leitura de variáveis para verificar se existe alguma necessidade de impressão no TrueLabel.
                if (kernel.LicenseService.IsTCLicense)
                {
                    TraceManager.Instance.WriteInfo(Name, TracingLevel.Low, Name, "Leitura de variáveis para verificar se existe alguma necessidade de impressão no TrueLabel. TrueLabelConnected = {0}.", _engine.LasConnected);

                    // The archive label id is stored on the engine only when it parses to a value
                    // above zero. Otherwise the engine keeps whatever id an earlier request left,
                    // and the preview check further down can still use that id.
                    pdfRequest = ResolveVariable(variables, "TC_LBL_ARCHIVE_ID", string.Empty, 3, string.Empty);
                    if (TraceManager.Instance.TracingLevel > TracingLevel.None)
                        TraceManager.Instance.WriteInfo(Sentinel, TracingLevel.Medium, Name, "Efetuados pedidos aos argumentos recebidos. TC_LBL_ARCHIVE_ID = {0}.", pdfRequest);
                    if (!string.IsNullOrEmpty(pdfRequest) && long.TryParse(pdfRequest, out tcArchiveLabelId) && tcArchiveLabelId > 0)
                    {
                        _engine.TcArchiveLabelId = tcArchiveLabelId;
                    }

                    // Only the exact value "1" adds the Test flag. Any other value, including
                    // "true", leaves printMode as Direct.
                    intercutRequest = ResolveVariable(variables, "TKM_TEST_PRINT", string.Empty, 3, string.Empty);
                    if (!string.IsNullOrEmpty(intercutRequest) && intercutRequest.Equals("1", StringComparison.InvariantCultureIgnoreCase))
                    {
                        printMode |= Enums.PrintMode.Test;
                    }
                    if (TraceManager.Instance.TracingLevel > TracingLevel.None)
                        TraceManager.Instance.WriteInfo(Sentinel, TracingLevel.Medium, Name, "Efetuados pedidos aos argumentos recebidos. TKM_TEST_PRINT = {0}.", intercutRequest);

                    // The variable pdfRequest is reused for several unrelated variables in turn.
                    // Here it holds the batch flag, and later it holds the archive orders value
                    // and the double-sided request.
                    pdfRequest = ResolveVariable(variables, "TC_LBL_BATCH_ACTIVE", string.Empty, 3, string.Empty);
                    if (TraceManager.Instance.TracingLevel > TracingLevel.None)
                        TraceManager.Instance.WriteInfo(Sentinel, TracingLevel.Medium, Name, "Efetuados pedidos aos argumentos recebidos. TC_LBL_BATCH_ACTIVE = {0}.", pdfRequest);

                    var orderArchiveId = ResolveVariable(variables, "TC_LBL_ORDER_ARCHIVE_ID", string.Empty, 3, string.Empty);
                    if (TraceManager.Instance.TracingLevel > TracingLevel.None)
                        TraceManager.Instance.WriteInfo(Sentinel, TracingLevel.Medium, Name, "Efetuados pedidos aos argumentos recebidos. TC_LBL_ORDER_ARCHIVE_ID = {0}.", orderArchiveId);

                    // A batch flag of exactly 1 reprints the archived order and returns its result
                    // at once. Label resolution, printer selection and client counting below are
                    // all skipped for this request.
                    if (!string.IsNullOrEmpty(pdfRequest) && int.TryParse(pdfRequest, out var batchActive) && batchActive == 1)
                    {
                        State = SyvaTorPluginState.Printing;
                        FunctionResult res1 = Reprint(orderArchiveId);
                        State = SyvaTorPluginState.AfterPrinting;
                        return res1;
                    }

                    pdfRequest = ResolveVariable(variables, "TC_LBL_ARCHIVE_ORDERS_PRINT", string.Empty, 3, string.Empty);
                    if (TraceManager.Instance.TracingLevel > TracingLevel.None)
                        TraceManager.Instance.WriteInfo(Sentinel, TracingLevel.Medium, Name, "Efetuados pedidos aos argumentos recebidos. TC_LBL_ARCHIVE_ORDERS_PRINT = {0}.", pdfRequest);
                    // A preview needs four things: a numeric archive order id, a non-empty
                    // TKM_CLIENT_ID used as the image target, and an archive label id above zero
                    // on the engine. That id may come from this request or from an earlier one.
                    if (!string.IsNullOrEmpty(pdfRequest) && !string.IsNullOrEmpty(imageRequest) && _engine.TcArchiveLabelId > 0 && long.TryParse(pdfRequest, out tcArchiveOrderId) && _engine.TcArchiveLabelId > 0)
                    {
                        State = SyvaTorPluginState.Printing;
                        FunctionResult res2 = CreatePreview(_engine.TcArchiveLabelId, tcArchiveOrderId, imageRequest);
                        State = SyvaTorPluginState.AfterPrinting;
                        return res2;
                    }
                }

                // Processar Variávies de Controlo para configuração de impressoras
                if (IsPrintersManagement)
                {
                    // The changed flag records whether any printer-management command succeeded,
                    // so the engine pools are synchronized once, after all commands, rather than
                    // once per command.
                    var changed = false;

                    // Each management command follows the same pattern. It is acted on only when
                    // non-empty, its failure aborts the whole request, and on success it is
                    // removed from variables. A failed command therefore stays in the dictionary,
                    // while a successful one is no longer there when the dictionary is later
                    // passed to SetVars.
                    var cmd = ResolveVariable(variables, "TKM_IMPR_OFFSET", string.Empty, 3, string.Empty);
                    if (!string.IsNullOrEmpty(cmd))
                    {
                        if (TraceManager.Instance.TracingLevel > TracingLevel.None)
                            TraceManager.Instance.WriteInfo(Sentinel, TracingLevel.Low, Name, "Efetuados pedidos aos argumentos recebidos. TKM_IMPR_OFFSET = {0}.", cmd);

                        if (!AddPrinterByControlVariable(cmd))
                            return FunctionResult.Failure;

                        variables.Remove("TKM_IMPR_OFFSET");
                        changed = true;
                    }

                    cmd = ResolveVariable(variables, "TKM_CLEAN_IMPR_OFFSET", string.Empty, 3, string.Empty);
                    if (!string.IsNullOrEmpty(cmd))
                    {
                        if (TraceManager.Instance.TracingLevel > TracingLevel.None)
                            TraceManager.Instance.WriteInfo(Sentinel, TracingLevel.Low, Name, "Efetuados pedidos aos argumentos recebidos. TKM_CLEAN_IMPR_OFFSET = {0}.", cmd);

                        if (!DeletePrinterByControlVariable(cmd))
                            return FunctionResult.Failure;

                        variables.Remove("TKM_CLEAN_IMPR_OFFSET");
                        changed = true;
                    }

                    cmd = ResolveVariable(variables, "TKM_ALTER_IMPR_NAME", string.Empty, 3, string.Empty);
                    if (!string.IsNullOrEmpty(cmd))
                    {
                        if (TraceManager.Instance.TracingLevel > TracingLevel.None)
                            TraceManager.Instance.WriteInfo(Sentinel, TracingLevel.Low, Name, "Efetuados pedidos aos argumentos recebidos. TKM_ALTER_IMPR_NAME = {0}.", cmd);

                        if (!RenamePrinterByControlVariable(cmd))
                            return FunctionResult.Failure;

                        variables.Remove("TKM_ALTER_IMPR_NAME");
                        changed = true;
                    }

                    cmd = ResolveVariable(variables, "TKM_ADD_ALIAS", string.Empty, 3, string.Empty);
                    if (!string.IsNullOrEmpty(cmd))
                    {
                        if (TraceManager.Instance.TracingLevel > TracingLevel.None)
                            TraceManager.Instance.WriteInfo(Sentinel, TracingLevel.Low, Name, "Efetuados pedidos aos argumentos recebidos. TKM_ADD_ALIAS = {0}.", cmd);

                        if (!AddAliasByControlVariable(cmd))
                            return FunctionResult.Failure;

                        variables.Remove("TKM_ADD_ALIAS");
                        changed = true;
                    }

                    // Both pools are synchronized from this engine, primary first, so other
                    // engines see the printers that were added, deleted, renamed or re-aliased.
                    if (changed)
                    {
                        primaryEnginesPool.SynchronizePrinters(_engine);
                        secondaryEnginesPool.SynchronizePrinters(_engine);
                    }
                }

                // Limpeza apenas de documentos local
                mcodes = ResolveVariable(variables, "TKM_CLEAN_LAB", string.Empty, 3, string.Empty);
                TraceManager.Instance.WriteInfo(Sentinel, TracingLevel.Low, Name, "Iniciado efetuación de pedidos aos argumentos recebidos. TKM_CLEAN_LAB .");
                // A non-empty TKM_CLEAN_LAB triggers a purge: pools are synchronized, the printer
                // list is rebuilt under LockObject, and the printer system object is disposed
                // after the lock is released.
                if (!string.IsNullOrEmpty(mcodes))
                {
                    primaryEnginesPool.SynchronizePrinters(_engine);
                    secondaryEnginesPool.SynchronizePrinters(_engine);

                    var ps = _engine.PrinterSystem();
                    lock (LockObject)
                    {
                        RefreshPrinterList(ps);
                    }
                    ps.Dispose();

                    TraceManager.Instance.WriteInfo(Sentinel, TracingLevel.Low, Name, "Purga efetuada.");
                    kernel.OnLogEvent(Sentinel, Name, Resources.ResourceManager.GetString("PurgeMsgInfo", kernel.CurrentCulture), EventType.Information);

                    // Only "/nolabel", compared case-insensitively, ends the request after the
                    // purge. Any other value purges and then continues with normal printing.
                    if (string.Compare(mcodes, "/nolabel", StringComparison.InvariantCultureIgnoreCase) == 0)
                    {
                        return FunctionResult.Success;
                    }
                }

                // Leitura dos parâmetros
                label = ResolveVariable(variables, "TKM_LABEL", "LabelTag", 3, string.IsNullOrEmpty(Label) ? initialDocument : Label);
                // When the label name has no extension, the engine's default extension is
                // appended. For example, "box" becomes "box" followed by DefExt. The extension is
                // checked on a copy with invalid path characters removed, but DefExt is appended
                // to the original string.
                TraceManager.Instance.WriteInfo(Sentinel, TracingLevel.Low, Name, "Efetuados pedidos aos argumentos recebidos. LabelTag = {0}.", label);

                if (!string.IsNullOrEmpty(label))
                {
                    var ext = Path.GetExtension(label.RemoveInvalidPathChars());
                    TraceManager.Instance.WriteInfo(Sentinel, TracingLevel.Low, Name, "Extração da extensão do nome recebido do parãmetro LabelTag. Extensão = {0}.", ext);
                    if (string.IsNullOrEmpty(ext))
                    {
                        label += _engine.DefExt;
                    }
                }

                // A label without a backslash is prefixed by the first directory that applies: the
                // specific labels path, then the LAS path when connected, then the default
                // document path. For example, "box.lbl" with SpecificLabelsPath "D:\L" becomes
                // "D:\L\box.lbl". A label already containing a backslash is left unchanged.
                if (IsSpecificLabelsPath && !string.IsNullOrEmpty(SpecificLabelsPath) && !string.IsNullOrEmpty(label) && !label.Contains('\\'))
                {
                    label = SpecificLabelsPath + @"\" + label;
                }
                else if (_engine.LasConnected && !string.IsNullOrEmpty(LasPathLab) && !string.IsNullOrEmpty(label) && !label.Contains('\\'))
                {
                    label = LasPathLab + @"\" + label;
                }
                else if (!string.IsNullOrEmpty(label) && !label.Contains('\\'))
                {
                    label = Path.Combine(_engine.Opts.DefaultDocumentPath, label);
                }
                TraceManager.Instance.WriteInfo(Sentinel, TracingLevel.Low, Name, "Efetuados pedidos aos argumentos recebidos. LabelTag = {0}.", label);

                // Reaching here with an empty label means neither TKM_LABEL nor its fallback
                // supplied a name, so nothing can be opened.
                if (string.IsNullOrEmpty(label))
                {
                    lastError = TraceLocalized("ErrLabelNotDef", TracingType.Error, TracingLevel.Medium);
                    return FunctionResult.Failure;
                }

                // The requested printer alias, or the configured Printer, drives both the tray
                // search here and SelectPrinter later, which may rewrite filter.Alias through its
                // ref parameter.
                filter.Alias = ResolveVariable(variables, "TKM_IMPRESSORA", "Printer", 3, Printer);
                TraceManager.Instance.WriteInfo(Sentinel, TracingLevel.Low, Name, "1.Efetuados pedidos aos argumentos recebidos. Printer = {0}.", filter.Alias);

                printerDefine = Printers.FirstOrDefault(filter.HasMatchingTray);

                // The selected tray is cleared on every request, so a tray chosen by a previous
                // request cannot carry over. Within the matching printer, the first tray whose
                // alias list accepts the alias is taken.
                _engine.SelectedTray = null;
                if (printerDefine != null)
                {
                    foreach (var item in printerDefine.Trays)
                    {
                        if (ValidateAliasList(item.Alias, filter.Alias))
                        {
                            _engine.SelectedTray = item;
                            break;
                        }
                    }
                }

                // TKM_BANDEJA is used only when no printer matched by tray. Printers are then
                // searched by alias, then by name prefix, then by full name. An ad-hoc tray is
                // built from the part of the printer name before the first comma, so "PRN1,xyz"
                // gives "PRN1".
                trayName = ResolveVariable(variables, "TKM_BANDEJA", string.Empty, 3, string.Empty);
                if (!string.IsNullOrEmpty(trayName) && printerDefine == null)
                {
                    printerDefine = Printers.FirstOrDefault(filter.HasMatchingAlias) ??
                                    Printers.FirstOrDefault(filter.MatchesNamePrefix) ??
                                    Printers.FirstOrDefault(filter.MatchesFullName);
                    if (printerDefine != null)
                    {
                        _engine.SelectedTray = new PrinterTrayItem(printerDefine.Name.Split(',')[0], trayName, string.Empty);
                        TraceManager.Instance.WriteInfo(Sentinel, TracingLevel.Low, Name, "SyvaTorPlugin - Efetuados pedidos aos argumentos recebidos. TKM_BANDEJA = {0}.", trayName);
                    }
                }

                if (_engine.SelectedTray != null)
                {
                    // IsTrayChanged becomes true only when an earlier tray was recorded and its
                    // name differs ignoring case. The first tray ever seen yields false. When no
                    // tray is selected, both properties keep their old values.
                    IsTrayChanged = !string.IsNullOrEmpty(CurrentPrinterTray) && string.Compare(_engine.SelectedTray.Name, CurrentPrinterTray, StringComparison.OrdinalIgnoreCase) != 0;
                    CurrentPrinterTray = _engine.SelectedTray?.Name;
                }

                // TKM_SERIAL becomes printerOri, which is passed as the file argument of the
                // printer call and can name the image file. When a client id is present, it is
                // replaced by "xpp " plus the client file.
                printerOri = ResolveVariable(variables, "TKM_SERIAL", string.Empty, 1, string.Empty);
                TraceManager.Instance.WriteInfo(Sentinel, TracingLevel.Low, Name, "Efetuados pedidos aos argumentos recebidos. printerOri = {0}.", printerOri);

                var printName = string.Empty;
                if (kernel.LicenseService.IsTCLicense)
                {
                    printName = ResolveVariable(variables, "TC_PRN_NAME", string.Empty, 3, string.Empty);
                }
                TraceManager.Instance.WriteInfo(Sentinel, TracingLevel.Low, Name, "Efetuados pedidos aos argumentos recebidos. printName = {0}.", printName);

                // A missing TKM_DELAY_TIME is passed as "0" here, but a non-numeric value becomes
                // -1. That distinction reaches SelectPrinter.
                if (!int.TryParse(ResolveVariable(variables, "TKM_DELAY_TIME", string.Empty, 3, "0"), out var delayTime))
                {
                    delayTime = -1;
                }
                TraceManager.Instance.WriteInfo(Sentinel, TracingLevel.Low, Name, "Efetuados pedidos aos argumentos recebidos. delayTime = {0}.", delayTime);

                var showEditor = ResolveVariable(variables, "TKM_EDITOR", string.Empty, 3, "0");
                var imgSizeThumb = ImageSize;
                // int.TryParse and short.TryParse write 0 on failure. A non-numeric size or
                // thumbnail mode therefore becomes 0, not the preloaded setting. For
                // TKM_THUMBNAIL, 0 selects the default branch of the output switch.
                short.TryParse(ResolveVariable(variables, "TKM_SIZE_THUMBNAIL", string.Empty, 3, ImageSize.ToString(CultureInfo.InvariantCulture)), out imgSizeThumb);
                TraceManager.Instance.WriteInfo(Sentinel, TracingLevel.Low, Name, "Efetuados pedidos aos argumentos recebidos. TKM_SIZE_THUMBNAIL = {0}.", imgSizeThumb);
                var imgTypeThumb = ResolveVariable(variables, "TKM_IMAGE_FORMAT", string.Empty, 3, ImageFormat);
                TraceManager.Instance.WriteInfo(Sentinel, TracingLevel.Low, Name, "Efetuados pedidos aos argumentos recebidos. TKM_IMAGE_FORMAT = {0}.", imgTypeThumb);
                var thumb = ImageMode;
                int.TryParse(ResolveVariable(variables, "TKM_THUMBNAIL", string.Empty, 3, ImageMode.ToString(CultureInfo.InvariantCulture)), out thumb);
                TraceManager.Instance.WriteInfo(Sentinel, TracingLevel.Low, Name, "Efetuados pedidos aos argumentos recebidos. TKM_THUMBNAIL = {0}.", thumb);
                startLabel = StartLabel;
                int.TryParse(ResolveVariable(variables, "TKM_START_LABEL", string.Empty, 3, StartLabel.ToString(CultureInfo.InvariantCulture)), out startLabel);
                // A negative start label is clamped, so "-3" becomes 0. A non-numeric value is
                // also 0 through TryParse.
                if (startLabel < 0) startLabel = 0;
                TraceManager.Instance.WriteInfo(Sentinel, TracingLevel.Low, Name, "Efetuados pedidos aos argumentos recebidos. startLabel = {0}.", startLabel);
                // The quantity comes from the order quantity or TKM_QUANTITY. Negative values
                // clamp to 0 and non-numeric values become 0. A zero quantity disables printer and
                // PDF output in the switch below, leaving at most an image file.
                var quantity = Quantity;
                if (int.TryParse(ResolveVariable(variables, "TC_LBL_ORDER_QUANTITY", "TKM_QUANTITY", 3, Quantity.ToString(CultureInfo.InvariantCulture)), out quantity))
                {
                    quantity = Math.Max(quantity, 0);
                }
                else
                {
                    quantity = 0;
                }
                TraceManager.Instance.WriteInfo(Sentinel, TracingLevel.Low, Name, "Efetuados pedidos aos argumentos recebidos. quantity = {0}.", quantity);

                // A client id is read only under the TC licence. Without it, clientId stays empty,
                // no client file is built, and client counting is skipped.
                var clientId = string.Empty;
                if (kernel.LicenseService.IsTCLicense)
                {
                    clientId = ResolveVariable(variables, "TC_CLIENT_ID", string.Empty, 3, string.Empty);
                }

                var clientFile = string.Empty;
                if (clientId.Length > 2)
                {
                    // For ids longer than two characters there are three forms.
                    // "P>AB12|C:\x\f.erl" gives id "AB12" and that file. "P>AB12" gives id "AB12"
                    // and PathPrintOut\AB12.erl. A plain "AB12" also gives PathPrintOut\AB12.erl.
                    // Ids of two characters or fewer keep an empty clientFile.
                    if (clientId.StartsWith("P>") && (clientId[2] != '>'))
                    {
                        var i = clientId.IndexOf('|');
                        if (i > 0)
                        {
                            clientFile = clientId.Substring(i + 1);
                            clientId = clientId.Substring(2, i - 2);
                        }
                        else
                        {
                            clientId = clientId.Substring(2);
                            clientFile = Path.Combine(PathPrintOut, clientId + ".erl");
                        }
                    }
                    else
                    {
                        clientFile = Path.Combine(PathPrintOut, clientId + ".erl");
                    }
                    TraceManager.Instance.WriteInfo(Sentinel, TracingLevel.Medium, Name, "Change to mulitPrinter mode. pathPrintOut = {0}.", clientFile);
                }

                // The comparison ignores case. When the client changes, output pending for the
                // previous client is flushed before the new id is stored on the engine. Two empty
                // ids count as unchanged.
                clientChanged = string.Compare(clientId, _engine.ClientId, true) != 0;
                if (clientChanged)
                {
                    TraceManager.Instance.WriteInfo(Sentinel, TracingLevel.Medium, Name, "Mudanca de pdf. flush local print queue cache.");
                    HandleFormFeed(Sentinel);
                    _engine.ClientId = clientId;
                }

                // Contador de clientes recentes!
                if (!string.IsNullOrEmpty(clientId))
                {
                    // ClientIds is one concatenated string of ToCid forms, searched by substring.
                    // A new id is appended and saved while the count is below MaxPrinters. With
                    // MaxPrinters 3 and three ids stored, a fourth new id fails. A known id is
                    // accepted unless the count is already above the maximum, in which case it is
                    // removed, saved, logged as unlocked, and still refused.
                    if (ClientIds.IndexOf(clientId.ToCid(), StringComparison.InvariantCultureIgnoreCase) < 0 && ClientCount < MaxPrinters)
                    {
                        ClientIds += clientId.ToCid();
                        SaveClientIdsFile();
                        TraceManager.Instance.WriteInfo(Sentinel, TracingLevel.Medium, Name, "Count new printer = {0} {1}", clientId, ClientCount);
                    }
                    else if (ClientCount > MaxPrinters || (ClientCount == MaxPrinters && ClientIds.IndexOf(clientId.ToCid(), StringComparison.InvariantCultureIgnoreCase) < 0))
                    {
                        if (ClientIds.IndexOf(clientId.ToCid(), StringComparison.InvariantCultureIgnoreCase) >= 0)
                        {
                            ClientIds = ClientIds.Replace(clientId.ToCid(), string.Empty);
                            SaveClientIdsFile();
                            TraceManager.Instance.WriteInfo(Sentinel, TracingLevel.Medium, Name, "Unlock printer= {0} {1}", clientId, ClientCount);
                            kernel.OnLogEvent(Sentinel, Name, string.Format(Resources.ResourceManager.GetString("EditorMsgUnlock", kernel.CurrentCulture), clientId, MaxPrinters), EventType.Information);
                        }

                        TraceManager.Instance.WriteInfo(Sentinel, TracingLevel.Medium, Name, "Activation of multiple label printer was exceeded. PrinterId= {0} PrintersTotal = {1} CurrentPrinterCount = {2}", clientId, MaxPrinters, ClientCount);
                        lastError = string.Format(Resources.ResourceManager.GetString("ErrMaxNumberPrinter", kernel.CurrentCulture), clientId, MaxPrinters, ClientCount);
                        return FunctionResult.Failure;
                    }
                }

                // These three flags decide the output: an image file, a printer job, or a PDF.
                // More than one can be true, for example an image file plus a printer job in mode
                // 2.
                var imageFile = false;
                var imageZpl = false;
                var imagePdf = false;
                // Tratamento da quantidade e verificação se é pedido de impressão em pdf.
                switch (thumb)
                {
                    // Mode 1 renders only an image file. A non-zero quantity does not add a
                    // printer or PDF job.
                    case 1:
                        imageZpl = false;
                        imageFile = true;
                        break;
                    // Mode 2 renders an image file and also prints. A PDF is chosen when a PDF
                    // path was given, otherwise the printer, and neither when quantity is 0.
                    case 2:
                        imagePdf = !string.IsNullOrEmpty(pathPdf) && quantity > 0;
                        imageZpl = !imagePdf && quantity > 0;
                        imageFile = true;
                        break;
                    // Mode 3 is the same as mode 2 but with no image file.
                    case 3:
                        imagePdf = !string.IsNullOrEmpty(pathPdf) && quantity > 0;
                        imageZpl = !imagePdf && quantity > 0;
                        imageFile = false;
                        break;
                    default:
                        // Mode 1000 is handled inside default: it forces an image file, and the
                        // image branch treats it specially, including TC-licensed multi-image
                        // output.
                        if (thumb == 1000)
                        {
                            imageZpl = false;
                            imageFile = true;
                            break;
                        }

                        // Any other mode lets TKM_CLIENT_ID decide. A value means an image only.
                        // Without it, a PDF path plus quantity means a PDF, and a quantity alone
                        // means the printer. For example, mode 0, no image request, no PDF path
                        // and quantity 5 prints to the printer.
                        imageFile = !string.IsNullOrEmpty(imageRequest);
                        imagePdf = !imageFile && !string.IsNullOrEmpty(pathPdf) && quantity > 0;
                        imageZpl = !imageFile && !imagePdf && quantity > 0;
                        break;
                }

                // Acerto do caminho do nome da label a imprimir, mas ainda sem definir extenção a mesma.
                path = imageRequest;
                // tmp1 holds the base image name and is reused later to number multiple images, so
                // it must be set before the image branch.
                tmp1 = string.Empty;
                // With an explicit image request, its extension overrides the image type. Its
                // directory overwrites the ImagePath property, and that change persists for later
                // requests.
                if (imageFile)
                {
                    if (!string.IsNullOrEmpty(imageRequest))
                    {
                        tmp1 = Path.GetFileNameWithoutExtension(imageRequest);
                        tmp2 = Path.GetExtension(imageRequest);
                        if (!string.IsNullOrEmpty(tmp2))
                        {
                            imgTypeThumb = tmp2.TrimStart('.');
                        }

                        tmp2 = Path.GetDirectoryName(imageRequest);
                        if (!string.IsNullOrEmpty(tmp2))
                        {
                            ImagePath = tmp2;
                        }

                        // When ImageName is at most 1 and the target exists, a timestamp suffix is
                        // added. Date and time parts are written unpadded, so a month of 3
                        // contributes "3".
                        path = Path.Combine(ImagePath, tmp1 + ".xxxx." + imgTypeThumb);
                        if (ImageName <= 1 && File.Exists(path))
                        {
                            now = DateTime.Now;
                            path = Path.Combine(ImagePath, string.Format("{0}_{1}{2}{3}_{4}{5}{6}{7}", tmp1, now.Year, now.Month, now.Day, now.Hour, now.Minute, now.Second, now.Millisecond) + ".xxxx." + imgTypeThumb);
                        }
                    }

                    // The image directory must exist even when no explicit image request was
                    // given, because the generated name below is placed in it.
                    if (!Directory.Exists(ImagePath))
                    {
                        lastError = TraceLocalized("ErrInvalidPath", TracingType.Error, TracingLevel.Medium);
                        TraceManager.Instance.WriteInfo(Sentinel, TracingLevel.Medium, Name, "{0}", lastError);
                        return FunctionResult.Failure;
                    }

                    if (string.IsNullOrEmpty(path))
                    {
                        // With no explicit request, bit 1 of ImageName names the image after the
                        // label file. Otherwise the serial is used with one leading '>' removed,
                        // so ">S12" gives "S12".
                        path = ((ImageName & 1) == 1)
                            ? Path.GetFileNameWithoutExtension(label.RemoveInvalidPathChars())
                            : ((printerOri.Length > 1 && printerOri[0] == '>') ? printerOri.Substring(1) : printerOri);
                        tmp1 = path;

                        var candidate = Path.Combine(ImagePath, path + ".xxxx." + imgTypeThumb);
                        // Bit 16 of ImageName, or mode 1000, overwrites any existing image. Delete
                        // errors are ignored and the same name is kept. Otherwise an existing file
                        // leads to a timestamped name. For example, ImageName 17 uses the label
                        // name and overwrites.
                        if ((ImageName & 16) == 16 || thumb == 1000)
                        {
                            try
                            {
                                if (File.Exists(candidate))
                                {
                                    File.Delete(candidate);
                                }
                            }
                            catch (Exception)
                            {
                            }

                            path = candidate;
                        }
                        else if (File.Exists(candidate))
                        {
                            now = DateTime.Now;
                            path = Path.Combine(ImagePath, string.Format("{0}_{1}{2}{3}_{4}{5}{6}{7}", tmp1, now.Year, now.Month, now.Day, now.Hour, now.Minute, now.Second, now.Millisecond) + ".xxxx." + imgTypeThumb);
                        }
                        else
                        {
                            path = candidate;
                        }
                    }
                }

                if (imagePdf)
                {
                    if (!string.IsNullOrEmpty(pathPdf))
                    {
                        // A PDF request is refused unless its directory exists and the file name
                        // ends in ".pdf", compared case-insensitively, so "out.PDF" is accepted.
                        var pdfDirectory = Path.GetDirectoryName(pathPdf);
                        if (string.IsNullOrEmpty(pdfDirectory) || !Directory.Exists(pdfDirectory))
                        {
                            lastError = TraceLocalized("PrnInvalidPdfPrint", TracingType.Error, TracingLevel.Medium);
                            return FunctionResult.Failure;
                        }

                        fileName = Path.GetFileName(pathPdf);
                        tmp2 = Path.GetExtension(fileName);
                        if (string.IsNullOrEmpty(fileName) || string.IsNullOrEmpty(tmp2) || (tmp2.ToLower() != ".pdf"))
                        {
                            lastError = TraceLocalized("ErrPrnInvalidPdfFile", TracingType.Error, TracingLevel.Medium);
                            return FunctionResult.Failure;
                        }

                        // When the target differs from the PDF still pending from an earlier
                        // request, that PDF is flushed first, and a failed flush aborts. Requests
                        // to the same file keep adding to it.
                        if (pendingMessage != pathPdf && !HandleFormFeed(Sentinel))
                        {
                            lastError = TraceLocalized("ErrPrintingToPdf", TracingType.Error, TracingLevel.Medium);
                            return FunctionResult.Failure;
                        }
                    }
                    else
                    {
                        lastError = TraceLocalized("PrnInvalidPdfRequest", TracingType.Warning, TracingLevel.Medium);
                        return FunctionResult.Failure;
                    }
                }

                // Solicitação de cópias de etiqueta. Número de cópias.
                copiesL = LabelCopy;
                // A parsed value of 0 or less becomes 1. A non-numeric value skips the clamp and
                // leaves copiesL at 0, because TryParse wrote 0. Page copies follow the same rule.
                if (int.TryParse(ResolveVariable(variables, "TKM_LBL_COPY", string.Empty, 3, LabelCopy.ToString(CultureInfo.InvariantCulture)), out copiesL))
                {
                    copiesL = Math.Max(copiesL, 1);
                }

                // Solicitação de cópias de página. Número de cópias.
                copiesP = PageCopy;
                if (int.TryParse(ResolveVariable(variables, "TKM_PAG_COPY", string.Empty, 3, PageCopy.ToString(CultureInfo.InvariantCulture)), out copiesP))
                {
                    copiesP = Math.Max(copiesP, 1);
                }

                // Solicitação de intercale.
                intercut = Intercut;
                // Intercut is clamped at 0 rather than 1. Negative values become 0.
                if (int.TryParse(ResolveVariable(variables, "TKM_INTERCUT", string.Empty, 2, Intercut.ToString(CultureInfo.InvariantCulture)), out intercut))
                {
                    intercut = Math.Max(intercut, 0);
                }

                var cleanBefore = 0;
                // TKM_BEFORE_CLEAN selects flushing around printing. The default -1 flushes before
                // printing, 1 flushes after, 2 or -2 flushes instead of printing, and a
                // non-numeric value gives 0, meaning no flush.
                int.TryParse(ResolveVariable(variables, "TKM_BEFORE_CLEAN", string.Empty, 3, "-1"), out cleanBefore);

                // An offset text either starts with '+' for a relative shift or is an absolute
                // value. It is applied after SetVars and undone after printing.
                cpiesRequest = ResolveVariable(variables, "TKM_HORZ_POS", string.Empty, 3, string.Empty);
                lpiesRequest = ResolveVariable(variables, "TKM_VERT_POS", string.Empty, 3, string.Empty);
                var watermark = ResolveVariable(variables, "TKM_NAME_IMPR_OFFSET", string.Empty, 3, string.Empty);
                // TKM_ADD_ALIAS is read a second time, here as printerControl. When non-empty it
                // skips printer selection and ends the request by saving label settings instead of
                // printing.
                printerControl = ResolveVariable(variables, "TKM_ADD_ALIAS", string.Empty, 3, string.Empty);
                // The variable mcodes is reused. From here it holds TKM_SET_PRINTER_SETTINGS,
                // later passed to SetDevMode before a printer or PDF job.
                mcodes = ResolveVariable(variables, "TKM_SET_PRINTER_SETTINGS", string.Empty, 3, string.Empty);
                // Rotation stays 0 when SelectPrinter is not called, which happens when
                // printerControl is set.
                rotation = 0;

                // Printer selection follows one of two orders. In load-printer mode the document
                // is opened first and its own printer name is fed to SelectPrinter. Otherwise the
                // printer is selected first and the document is opened for it.
                if (_engine.IsLoadPrinter)
                {
                    if (TraceManager.Instance.TracingLevel > TracingLevel.None)
                        TraceManager.Instance.WriteInfo(Sentinel, TracingLevel.Medium, Name, "SwitchToEx started printer of load document {0} in process {1}.", label, _engine.Pid);
                    var document = OpenLabelDocument(label, ClearOnLoad, filter.Alias, Printers, true, Sentinel, showEditor);
                    if (!document.IsValid)
                    {
                        lastError = TraceLocalized("ErrOpeningFile", TracingType.Warning, TracingLevel.Medium, label);
                        return FunctionResult.Failure;
                    }

                    if (string.IsNullOrEmpty(printerControl))
                    {
                        filter.Alias = document.Prn.Name;
                        // SelectPrinter may replace filter.Alias with an alternative printer
                        // through ref and returns the rotation to apply. The last argument is true
                        // whenever a client id is present.
                        if (SelectPrinter(ref filter.Alias, out rotation, delayTime, !string.IsNullOrEmpty(clientId)) == false)
                        {
                            TraceManager.Instance.WriteError(Sentinel, TracingLevel.Medium, Name, "SwitchToEx failed to printer {0} alternatives printers not found.", filter.Alias);
                            return FunctionResult.Failure;
                        }
                    }
                }
                else
                {
                    if (string.IsNullOrEmpty(printerControl))
                    {
                        if (SelectPrinter(ref filter.Alias, out rotation, delayTime, !string.IsNullOrEmpty(clientId)) == false)
                        {
                            TraceManager.Instance.WriteError(Sentinel, TracingLevel.Medium, Name, "SwitchToEx failed to printer {0} alternatives printers not found.", filter.Alias);
                            return FunctionResult.Failure;
                        }

                        // The system default printer is changed only for a non-PDFCreator alias
                        // that is not already the default. Any open label is flushed, if valid,
                        // and closed first, because it belongs to the old printer.
                        if (!filter.Alias.StartsWith(@"PDFCreator", StringComparison.InvariantCultureIgnoreCase) &&
                                        !_engine.CachedPrinterSystem.DefaultPrinter.Equals(filter.Alias, StringComparison.InvariantCultureIgnoreCase))
                        {
                            if (_engine.Doc != null)
                            {
                                if (_engine.Doc.IsValid)
                                {
                                    HandleFormFeed(Sentinel);
                                }

                                _engine.CloseLabel();
                                TraceManager.Instance.WriteInfo(Sentinel, TracingLevel.Medium, Name, "Invalidate local label because changing printer!");
                            }

                            if (!_engine.CachedPrinterSystem.TrySetDefaultPrinter(filter.Alias))
                            {
                                lastError = TraceLocalized("ErrPrinterConfig", TracingType.Error, TracingLevel.Medium, filter.Alias);
                                TraceManager.Instance.WriteError(Sentinel, TracingLevel.Medium, Name, "StartDoc failed to printer {0} does not exist.", lastError);
                                return FunctionResult.Failure;
                            }
                        }
                    }

                    if (TraceManager.Instance.TracingLevel > TracingLevel.None)
                        TraceManager.Instance.WriteInfo(Sentinel, TracingLevel.High, Name, "LoadDocument started with printer {0} for document {1} in process {2}.",
                            label, filter.Alias, _engine.Pid);

                    var doc = OpenLabelDocument(label, ClearOnLoad, filter.Alias, Printers, false, Sentinel, showEditor);
                    if (!doc.IsValid)
                    {
                        lastError = TraceLocalized("ErrOpeningFile", TracingType.Error, TracingLevel.Medium, label);
                        return FunctionResult.Failure;
                    }

                    // If the opened document is still bound to another printer, pending output is
                    // flushed and the document printer is switched to the alias. A failed switch
                    // fails the request. After a successful switch, Prn is reassigned from
                    // Printer.
                    if (string.IsNullOrEmpty(printerControl) && !filter.Alias.StartsWith(@"PDFCreator", StringComparison.InvariantCultureIgnoreCase) && string.Compare(_engine.Doc.Prn.Name, filter.Alias, StringComparison.OrdinalIgnoreCase) != 0)
                    {
                        HandleFormFeed(Sentinel);
                        TraceManager.Instance.WriteInfo(Sentinel, TracingLevel.Low, Name, "Invalidate local label and change correct printer! TKA nome diferente, TKM {0}!", filter.Alias);
                        if (!doc.Prn.SwitchToEx(filter.Alias))
                        {
                            lastError = TraceLocalized("ErrPrinterConfig", TracingType.Error, TracingLevel.Medium, filter.Alias);
                            return FunctionResult.Failure;
                        }
                        doc.Prn = doc.Printer;
                    }
                }

                // -- Configuracoes Impressora .
                if (!string.IsNullOrEmpty(printerControl))
                {
                    // Saving label settings is a control action. Success logs and returns Success
                    // without printing, and failure returns Failure.
                    if (SaveLabelInfoXml(label, printerControl))
                    {
                        var msg = string.Format(Resources.ResourceManager.GetString("PlugLabelEditorSuccess", kernel.CurrentCulture), printerControl);
                        kernel.OnLogEvent(Sentinel, Name, msg, EventType.Information);
                        TraceManager.Instance.WriteInfo(Sentinel, TracingLevel.Medium, Name, "{0}", msg);
                        return FunctionResult.Success;
                    }

                    TraceManager.Instance.WriteError(Sentinel, TracingLevel.Medium, Name, "SetupPrinterWithErlCodes failed!");
                    return FunctionResult.Failure;
                }

                // The rotation chosen by SelectPrinter is applied before variables are set and
                // before any image or print output.
                _engine.RotateLabel(rotation);

                _engine.Doc.RefreshTableLookupBeforePrinting = RefreshTableLookupBeforePrinting;

                // The history text is chosen in priority order: client, then mode 1000, then PDF
                // report, then plain label. It is logged later when an image is made in mode 1000
                // or when printer or PDF printing starts.
                if (!string.IsNullOrEmpty(clientId))
                {
                    _engine.History = string.Format(Resources.ResourceManager.GetString("PrnMsgMulti", kernel.CurrentCulture), clientId, label, filter.Alias);
                }
                else if (thumb == 1000)
                {
                    _engine.History = string.Format(Resources.ResourceManager.GetString("PrnMsgPdf", kernel.CurrentCulture), label, filter.Alias);
                }
                else if (imagePdf)
                {
                    _engine.History = string.Format(Resources.ResourceManager.GetString("PrnMsgPdfReport", kernel.CurrentCulture), label);
                }
                else
                {
                    _engine.History = string.Format(Resources.ResourceManager.GetString("PrnMsgLabel", kernel.CurrentCulture), label, filter.Alias);
                }

                TraceManager.Instance.WriteInfo(Sentinel, TracingLevel.Low, Name, "Configurado histórico operação MCodes");
                // Variables, including any left over from management commands that failed earlier,
                // are loaded into the document. This must happen after the document is opened and
                // before printing.
                _engine.SetVars(Sentinel, variables, ClearOnLoad, OpenMergeDatabase);

                if (!string.IsNullOrEmpty(watermark))
                {
                    TraceManager.Instance.WriteInfo(Sentinel, TracingLevel.Medium, Name, "Efetuando pedido para colocar texto em nome da impressora. Texto = {0}", watermark);
                    _engine.Doc.AddWatermark(watermark, 0);
                }

                // Pending updates are collected from the variables here and applied only after
                // output and cleanup, at the end of the try block.
                LoadPendingUpdates(variables);

                if (TraceManager.Instance.TracingLevel > TracingLevel.None)
                    TraceManager.Instance.WriteInfo(Sentinel, TracingLevel.High, Name, "SetVars processed with success. Variables= {0}",
                        string.Join(" ", variables.Select(m => m.Key + "=" + m.Value)));

                var horzOffset = 0;
                var vertOffset = 0;
                var offset = 0;

                // The previous offset is saved before changing it. For example, with a current
                // value of 10, "+5" gives 15 and "5" gives 5. A lone "+" fails TryParse and
                // changes nothing. The saved value is restored after printing under the same
                // non-empty check.
                if (!string.IsNullOrEmpty(cpiesRequest))
                {
                    horzOffset = _engine.Doc.HorzPrintOffset;
                    if (cpiesRequest.Length > 1 && cpiesRequest[0] == '+')
                    {
                        if (int.TryParse(cpiesRequest.TrimStart('+'), out offset))
                        {
                            _engine.Doc.HorzPrintOffset = horzOffset + offset;
                        }
                    }
                    else if (int.TryParse(cpiesRequest, out offset))
                    {
                        _engine.Doc.HorzPrintOffset = offset;
                    }
                }

                if (!string.IsNullOrEmpty(lpiesRequest))
                {
                    vertOffset = _engine.Doc.VertPrintOffset;
                    if (lpiesRequest.Length > 1 && lpiesRequest[0] == '+')
                    {
                        if (int.TryParse(lpiesRequest.TrimStart('+'), out offset))
                        {
                            _engine.Doc.VertPrintOffset = vertOffset + offset;
                        }
                    }
                    else if (int.TryParse(lpiesRequest, out offset))
                    {
                        _engine.Doc.VertPrintOffset = offset;
                    }
                }

                // The print name from TC_PRN_NAME is assigned on every request. Without the TC
                // licence it is empty, so a name left by an earlier request does not persist.
                _engine.Doc.PrintName = printName;

                pdfRequest = ResolveVariable(variables, "TKM_DOUBLESIDED_PRINT", string.Empty, 3, string.Empty);
                if (!string.IsNullOrEmpty(pdfRequest) && !_engine.Doc.Printer.Name.Contains(@"PDFCreator"))
                {
                    // For a double-sided request on a non-PDFCreator printer, the text after the
                    // first comma of the printer name is treated as a driver, a printer is looked
                    // up for it, and its path is parsed. "/nolabel" then ends the request
                    // successfully.
                    string printerPlugin = _engine.Doc.Printer.Name.Split(',')[1];
                    string plug = FindPrinterNameByDriver(printerPlugin);

                    kernel.OnLogEvent(Sentinel, Name, Resources.ResourceManager.GetString("ErrorPrnDuplexMsg", kernel.CurrentCulture), EventType.Information);
                    ParsePrinterPath(plug);
                    if (string.Compare(pdfRequest, "/nolabel", StringComparison.InvariantCultureIgnoreCase) == 0)
                    {
                        return FunctionResult.Success;
                    }
                }
                else if (!string.IsNullOrEmpty(pdfRequest) && _engine.Doc.Printer.Name.Contains(@"PDFCreator"))
                {
                    TraceManager.Instance.WriteInfo(Name, TracingLevel.Low, Name, "Plugin trying to search printer. printer = {0}.", _engine.Doc.Printer.Name);
                }

                // The result starts as Error whenever some output is requested, so each output
                // branch must explicitly reach Success. A request with no output at all succeeds
                // here.
                _engine.PrintMode = printMode;
                if (imageFile || imageZpl || imagePdf)
                {
                    res = PrintCore.PrintResult.Error;
                }
                else
                {
                    res = PrintCore.PrintResult.Success;
                }

                if (imageFile)
                {
                    TraceManager.Instance.WriteInfo(Sentinel, TracingLevel.Medium, Name, @"Página televisiva - vai gerar imagem.");

                    // In mode 1000 the history line is logged as soon as the image branch starts,
                    // because the printer branch that normally logs it may not run.
                    if (thumb == 1000)
                    {
                        kernel.OnLogEvent(Sentinel, Name, _engine.History, EventType.Information);
                    }

                    if (thumb == 1000 && kernel.LicenseService.IsTCLicense)
                    {
                        // With quantity above 1, each item renders copiesL numbered images, with n
                        // running across items, and is then sent through PrintLabel. For example,
                        // quantity 2 and copiesL 3 give images _1 to _6 and two print calls. The
                        // loop stops at the first Error.
                        if (quantity > 1)
                        {
                            var tempLabel = @"xpp " + Path.Combine(Path.GetTempPath(), "none.erl");

                            int n = 1;
                            for (int i = 1; i <= quantity; i++)
                            {
                                for (int j = 1; j <= copiesL; j++)
                                {
                                    var pName = Path.Combine(ImagePath, string.Format("{0}_{1}.{2}", tmp1, n, imgTypeThumb));
                                    PrintPageToFile(pName, imgTypeThumb, imgSizeThumb, n);
                                    n++;
                                }
                                State = SyvaTorPluginState.Printing;
                                res = _engine.PrintLabel(1, copiesL, 0, 1, 0, tempLabel, PrintTimeout, Sentinel, true);
                                State = SyvaTorPluginState.AfterPrinting;
                                if (res == PrintCore.PrintResult.Error)
                                {
                                    break;
                                }
                            }
                        }
                        else
                        {
                            // Quantity 0 or 1 renders only images. Quantity 0 forces a single
                            // copy. A single copy is written to the prepared path, while several
                            // copies get _1, _2 and so on, and the result is set to Success.
                            if (quantity == 0)
                            {
                                copiesL = 1;
                            }

                            for (int i = 1; i <= copiesL; i++)
                            {
                                var pName = copiesL > 1 ? Path.Combine(ImagePath, string.Format("{0}_{1}.{2}", tmp1, i, imgTypeThumb)) : path;
                                var fileTmp = PrintPageToFile(pName, imgTypeThumb, imgSizeThumb, i);

                                var log2 = string.Format(Resources.ResourceManager.GetString("ImageWasGenerated", kernel.CurrentCulture), fileTmp);
                                TraceManager.Instance.WriteInfo(Sentinel, TracingLevel.Medium, Name, log2);
                                res = PrintCore.PrintResult.Success;
                            }
                        }
                    }
                    else
                    {
                        // Other modes render one image of the current document at the view
                        // orientation. Success is assumed under the TC licence, and otherwise
                        // requires the returned file to exist.
                        State = SyvaTorPluginState.Printing;
                        string fileTmp = _engine.Doc.CopyImageToFile(PrintCore.BitsPerPixel.Bits8, imgTypeThumb, PrintCore.Document.OrientationAngles[_engine.Doc.ViewOrientation], imgSizeThumb, path);
                        State = SyvaTorPluginState.AfterPrinting;
                        TraceManager.Instance.WriteInfo(Sentinel, TracingLevel.Medium, Name, @"Imagem foi gerada.");

                        var fileCreated = kernel.LicenseService.IsTCLicense || File.Exists(fileTmp);
                        res = fileCreated ? PrintCore.PrintResult.Success : PrintCore.PrintResult.Error;
                        if (fileCreated)
                        {
                            log = string.Format(Resources.ResourceManager.GetString("ImageWasGenerated", kernel.CurrentCulture), fileTmp);
                            if (thumb != 1000)
                                kernel.OnLogEvent(Sentinel, Name, log, EventType.Information);
                            TraceManager.Instance.WriteInfo(Sentinel, TracingLevel.Medium, Name, log);
                        }
                    }
                }

                if (imageZpl || imagePdf)
                {
                    TraceManager.Instance.WriteInfo(Sentinel, TracingLevel.Medium, Name, imageZpl ? "Sedning to printer" : "Sending to pdf");

                    // Any non-zero JobBuffering setting sets the printer parameter to 1,
                    // regardless of the configured value.
                    if (JobBuffering != 0)
                    {
                        TraceManager.Instance.WriteInfo(Sentinel, TracingLevel.Medium, Name, "Set JobBuffering configuration");
                        _engine.Doc.Prn.SetParameter<short>("JobBuffering", Convert.ToInt16(1));
                    }

                    // The printer mutex is awaited with no timeout (uint.MaxValue) only when it is
                    // not already held. In this method it is released only when the result is
                    // Error, so after a successful job it stays held and later requests skip the
                    // wait.
                    if (_engine.PrinterMutex != IntPtr.Zero && !_engine.IsMutexActive)
                    {
                        TraceManager.Instance.WriteInfo(Sentinel, TracingLevel.Medium, Name, "Waiting for acquiring printer. Wait for the mutex to acquire the printer");
                        NativeMethods.WaitForSingleObject(_engine.PrinterMutex, uint.MaxValue);
                        _engine.IsMutexActive = true;
                        TraceManager.Instance.WriteInfo(Sentinel, TracingLevel.Medium, Name, "Printer mutex acquired");
                    }

                    try
                    {
                        if (!string.IsNullOrEmpty(mcodes))
                        {
                            _engine.Doc.Printer.SetDevMode(mcodes);
                        }

                        // With a client id, the file argument of the printer call becomes "xpp "
                        // plus the client file worked out earlier.
                        if (!string.IsNullOrEmpty(clientId))
                        {
                            TraceManager.Instance.WriteInfo(Sentinel, TracingLevel.Low, Name, "Passwd id {0}", clientFile);
                            printerOri = @"xpp " + clientFile;
                        }

                        if (cleanBefore == -1)
                        {
                            HandleFormFeed(Sentinel);
                            kernel.OnLogEvent(Sentinel, Name, Resources.ResourceManager.GetString("PrnMsgPurge", kernel.CurrentCulture), EventType.Information);
                            TraceManager.Instance.WriteInfo(Sentinel, TracingLevel.Medium, Name, "Invalidate label because removed print queue! First label label!");
                        }

                        // With 2 or -2, nothing is printed: pending output is flushed and the
                        // result is set to Success. Any other value prints the full quantity.
                        if (cleanBefore != 2 && cleanBefore != -2)
                        {
                            kernel.OnLogEvent(Sentinel, Name, _engine.History, EventType.Information);

                            if (MaxQuantity != int.MaxValue)
                            {
                                TraceManager.Instance.WriteInfo(Sentinel, TracingLevel.Medium, Name, "Changing quantites {0}.", MaxQuantity);
                            }

                            // Printing proceeds in chunks of at most MaxQuantity. For example, 250
                            // with a maximum of 100 prints 100, 100 and 50, after which quantity
                            // is -50 and the loop ends. Any non-Success result stops further
                            // chunks.
                            while (quantity > 0)
                            {
                                var n = Math.Min(quantity, MaxQuantity);

                                if (TraceManager.Instance.TracingLevel > TracingLevel.None)
                                {
                                    if (imageZpl)
                                    {
                                        TraceManager.Instance.WriteInfo(Sentinel, TracingLevel.Low, Name, "Print to Printer With Quantity. Quantity= {0} LabelCopy= {1} Intercut= {2} PageCopy= {3} File= {4} Process= {5}.",
                                        n, copiesL, intercut, copiesP, printerOri, _engine.Pid);
                                    }
                                    else
                                    {
                                        TraceManager.Instance.WriteInfo(Sentinel, TracingLevel.Low, Name, "Print to Select Printer With Quantity. File= {0} Quantity= {1} LabelCopy= {2} PageCopy= {3} startLabel= {4} MaxCopies= {5} File= {6} Process= {7}.",
                                        pathPdf, n, copiesL, copiesP, startLabel, pdfQuality, printerOri, _engine.Pid);
                                    }
                                }

                                State = SyvaTorPluginState.Printing;
                                if (imageZpl)
                                {
                                    res = _engine.PrintLabel(n, copiesL, intercut, copiesP, startLabel, printerOri, PrintTimeout, Sentinel, IsPrintersManagement || !string.IsNullOrEmpty(clientId));
                                }
                                else
                                {
                                    // The PDF path is recorded as pending before printing. Later
                                    // requests compare against it to decide whether the open PDF
                                    // must be flushed.
                                    pendingMessage = pathPdf;
                                    res = _engine.PrintLabelToPdf(pathPdf, n, copiesL, copiesP, startLabel, pdfQuality, pdfMode, printerOri, PrintTimeout, Sentinel);
                                }
                                State = SyvaTorPluginState.AfterPrinting;
                                if (res != PrintCore.PrintResult.Success)
                                {
                                    break;
                                }

                                quantity -= MaxQuantity;
                            }
                        }
                        else
                        {
                            HandleFormFeed(Sentinel);
                            kernel.OnLogEvent(Sentinel, Name, Resources.ResourceManager.GetString("PrnMsgPurgeAlt", kernel.CurrentCulture), EventType.Information);
                            TraceManager.Instance.WriteInfo(Sentinel, TracingLevel.Medium, Name, "TKM_BEFORE_CLEAN <> 2 or -2. Removed correct print queue!");
                            res = PrintCore.PrintResult.Success;
                        }

                        // A value of 1 flushes after a job loop. It does not apply to 2 or -2,
                        // which already flushed instead of printing.
                        if (cleanBefore == 1)
                        {
                            HandleFormFeed(Sentinel);
                            kernel.OnLogEvent(Sentinel, Name, Resources.ResourceManager.GetString("PrnMsgPurge", kernel.CurrentCulture), EventType.Information);
                            TraceManager.Instance.WriteInfo(Sentinel, TracingLevel.Medium, Name, "Invalidate label because removed print queue! First label label!");
                        }
                    }
                    finally
                    {
                        // Because the result starts as Error when output is requested, an
                        // exception thrown before any print call also reaches this cleanup as
                        // Error. The exception is an image step that already set Success. On Error
                        // the mutex is released and lastError is built from the engine's last
                        // error.
                        if (res == PrintCore.PrintResult.Error)
                        {
                            if (_engine.PrinterMutex != IntPtr.Zero && _engine.IsMutexActive)
                            {
                                NativeMethods.ReleaseMutex(_engine.PrinterMutex);
                                _engine.IsMutexActive = false;
                            }

                            var errorText = _engine.ErrorMessage(_engine.GetLastError());
                            lastError = string.Format(Resources.ResourceManager.GetString("ErrPrintingMsg", kernel.CurrentCulture), label, filter.Alias, errorText);
                            if (TraceManager.Instance.TracingLevel > TracingLevel.None)
                            {
                                TraceManager.Instance.WriteInfo(Sentinel, TracingLevel.Medium, Name, "{0}", lastError);
                                TraceManager.Instance.WriteInfo(Sentinel, TracingLevel.Medium, Name, "{0}", errorText);
                            }
                        }
                    }
                }

                // The watermark, offsets and pending updates are undone or applied only on this
                // normal path. After an exception they are not restored.
                if (!string.IsNullOrEmpty(watermark))
                {
                    _engine.Doc.AddWatermark(string.Empty, 0);
                }

                if (!string.IsNullOrEmpty(cpiesRequest))
                {
                    _engine.Doc.HorzPrintOffset = horzOffset;
                }
                if (!string.IsNullOrEmpty(lpiesRequest))
                {
                    _engine.Doc.VertPrintOffset = vertOffset;
                }

                ApplyPendingUpdates();

                if (TraceManager.Instance.TracingLevel > TracingLevel.None)
                    TraceManager.Instance.WriteInfo(Sentinel, TracingLevel.High, Name, "printMsg={0}.", res);

                // Only Success maps to Success. Any other print result, such as a timeout, is
                // reported as Failure.
                return res == PrintCore.PrintResult.Success ? FunctionResult.Success : FunctionResult.Failure;
            }
            catch (Exception ex)
            {
                // The error text from the engine is gathered before Quit, because the engine is
                // shut down immediately after.
                var error = _engine.ErrorMessage();
                lastError = string.Format(Resources.ResourceManager.GetString("ErrPrintingFatalError", kernel.CurrentCulture), label, filter.Alias);
                TraceManager.Instance.WriteError(Sentinel, TracingLevel.Medium, Name, "{0}", lastError);
                TraceManager.Instance.WriteError(Sentinel, TracingLevel.Medium, Name, "{0}", error);

                _engine.Quit();

                kernel.Log.WriteEntry(ex.ToString(), EventLogEntryType.Error);

                // When restarting is enabled, the engine is acquired before it is connected, so a
                // new engine is ready for the next request. This request still returns Failure.
                if (RestartPrintEngine)
                {
                    AcquireEngine();
                    ConnectPrintEngine();
                }

                return FunctionResult.Failure;
            }
        }
    }
}
