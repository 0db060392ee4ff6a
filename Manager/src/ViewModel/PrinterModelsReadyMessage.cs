namespace Manager.ViewModel
{
    /// <summary>
    /// Message to notify that the printer models are ready.
    /// </summary>
    internal class PrinterModelsReadyMessage
    {
        /// <summary>
        /// Carries no data; its type alone is the signal.
        /// </summary>
        public PrinterModelsReadyMessage() { }
    }
}
