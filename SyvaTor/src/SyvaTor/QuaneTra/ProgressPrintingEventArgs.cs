namespace SyvaTor.QuaneTra
{
    using System;

    /// <summary>
    /// Represent an event arguments for updating on any progress report from the print server.
    /// </summary>
    public class ProgressPrintingEventArgs : EventArgs
    {
        /// <summary>
        /// An inner backing field for <see cref="Percent"/>.
        /// </summary>
        private int _percent;

        /// <summary>
        /// An inner backing field for <see cref="Cancel"/>.
        /// </summary>
        private bool _cancel;

        /// <summary>
        /// Initializes a new instance of the <see cref="ProgressPrintingEventArgs"/> class.
        /// </summary>
        /// <param name="percent">Represents the percentage of the progress.</param>
        public ProgressPrintingEventArgs(int percent)
        {
            // The percentage is stored as given, with no range check, so values outside 0 to 100
            // pass through unchanged.
            this.Percent = percent;
        }

        /// <summary>
        /// Gets or sets the percentage of the progress.
        /// </summary>
        public int Percent { get => _percent; set => _percent = value; }

        /// <summary>
        /// Gets or sets a value indicating whether the processing should be canceled.
        /// </summary>
        public bool Cancel { get => _cancel; set => _cancel = value; }
    }
}
