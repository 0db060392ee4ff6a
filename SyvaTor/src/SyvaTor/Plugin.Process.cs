/*
 * Runs the plugin's print processing with a bounded retry loop, and offers reprint and preview
 * helpers backed by the engine's label archive. Process calls InternalProcess, checks State after
 * each attempt to set IsRetryProcess, then resets State to NotActive.
 */
namespace SyvaTor
{
    using PluginInterface;
    using System.Collections.Generic;
    using SyvaTor.Entities;
    using SyvaTor.QuaneTra;
    using KPlugin = KernelModel.PluginInterface;

    public partial class Plugin : IPrintPluginContract, KPlugin::IPluginProcess, KPlugin::IPlugin
    {
        public KPlugin::FunctionResult Process(Dictionary<string, VarItem> variables, string initialDocument)
        {
            KPlugin::FunctionResult r;
            int iTry = 0;
            do
            {
                // A further attempt runs only if the previous one failed while State was
                // BeforePrinting; any other failure returns Error, not that attempt's result.
                if (iTry > 0 && !IsRetryProcess)
                {
                    return KPlugin::FunctionResult.Error;
                }
                IsRetryProcess = false;
                r = InternalProcess(variables, initialDocument);
                IsRetryProcess = State == SyvaTorPluginState.BeforePrinting && r != KPlugin::FunctionResult.OK;
                State = SyvaTorPluginState.NotActive;
                // With RetryPrint at 2, InternalProcess runs at most three times, for iTry 0, 1
                // and 2.
                iTry++;
            }
            while (iTry <= RetryPrint && r != KPlugin::FunctionResult.OK);
            return r;
        }

        private KPlugin::FunctionResult Reprint(string labelCommonId)
        {
            bool bResult = false;
            // With no connected archive or an empty id, the result is Error and no archive is
            // opened.
            if (_engine.LasConnected && !string.IsNullOrEmpty(labelCommonId))
            {
                LabelArchive lArchive = _engine.LabelArchive();
                bResult = lArchive.Reprint(labelCommonId);
                lArchive.Dispose();
            }
            return bResult ? KPlugin::FunctionResult.OK : KPlugin::FunctionResult.Error;
        }

        private KPlugin::FunctionResult CreatePreview(long DocumentId, long Page, string DestinationFile)
        {
            bool bResult = false;
            if (_engine.LasConnected)
            {
                LabelArchive lArchive = _engine.LabelArchive();
                bResult = lArchive.CreateDocumentPreview(DocumentId, Page, DestinationFile);
                lArchive.Dispose();
            }
            return bResult ? KPlugin::FunctionResult.OK : KPlugin::FunctionResult.Error;
        }

    }
}
