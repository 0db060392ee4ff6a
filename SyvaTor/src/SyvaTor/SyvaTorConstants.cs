namespace SyvaTor
{
    /// <summary>
    /// Fixed names of the plug-in: its categories as the kernel lists them, its trace source and
    /// its settings file.
    /// </summary>
    internal static class Strings
    {
        public const string SaveDocument = "SaveDocument";
        public const string LabelPrinter = "Label printer";
        public const string History = "Label printer with history";
        public const string TestPrintOnly = "Test print only";
        public const string Print = "Prints labels with the values of each job.";
        public const string ncHistory = "Prints labels with the values of each job and keeps their history.";
        public const string ncTestPrintOnly = "Prints test labels only.";
        // {0} major, {1} minor and {2} build, the last two on two digits.
        public const string GroupCom1 = "{0}.{1}.{2}";
        public const string TestPrintGroup = "{0}.{1}.{2} test";
        public const string GlobalSettingsFileName = "SyvaTor.xml";
    }

    internal static class SyvaTorConstants
    {
        /// <summary>
        /// The kernel's settings section this plug-in answers for.
        /// </summary>
        public const string KernelApplicationSection = "QuaneTra";
    }

    /// <summary>
    /// Keys of the alert texts in Properties/Resources; DestinationPrinterConfigurationAgregarImpresora
    /// is also the trace text written when a printer is added.
    /// </summary>
    internal static class AlertsFenritor
    {
        public const string DestinationPrinterConfigurationAgregarImpresora = "Adding printer {0}";
        public const string DestinationPrinterConfigurationInsuficientPortMsg = "DestinationPrinterConfigurationInsuficientPortMsg";
        public const string DestinationPrinterConfigurationPrinterLimitAlianPrinterMsg = "DestinationPrinterConfigurationPrinterLimitAlianPrinterMsg";
        public const string DestinationPrinterConfigurationPrinterNoExistMsg = "DestinationPrinterConfigurationPrinterNoExistMsg";
        public const string LicenseServiceMaxPrintersMsg = "LicenseServiceMaxPrintersMsg";
        public const string PrinterAccountingsMsg = "PrinterAccountingsMsg";
        public const string PrinterInfoMsg = "PrinterInfoMsg";
    }

    /// <summary>
    /// Thresholds of a job's variable (VarItem.Treshold): below ForcedEmpty the label keeps its own
    /// value, ForcedEmpty writes an empty value, Forced also writes counters and shared variables.
    /// </summary>
    public enum VariableTreshold
    {
        ForcedEmpty = 2,
        Forced = 3,
    }

    /// <summary>
    /// Add-on bits the engine is told of (ProductInfos.Addon).
    /// </summary>
    internal static class ProductInfoAddon
    {
        public const short AddonSDP = 32;
    }

    /// <summary>
    /// A name with the values found for it.
    /// </summary>
    internal sealed class ModelPair<TKey, TValue>
    {
        public ModelPair(TKey key, TValue value)
        {
            Key = key;
            Value = value;
        }

        public TKey Key { get; }
        public TValue Value { get; }
    }
}
