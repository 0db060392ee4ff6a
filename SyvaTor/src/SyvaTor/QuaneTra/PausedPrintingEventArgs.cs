namespace SyvaTor.QuaneTra
{
    using System;

    /// <summary>
    /// A Derivisve of the EvenArrs class that stores additional information about the label printing process
    /// </summary>
    public class PausedPrintingEventArgs : EventArgs
    {
        /// <summary>
        /// The reason the label printing was paused.
        /// </summary>
        private PausedPrintingReason reason_;

        /// <summary>
        /// A flag to cancel/stop the printing process.
        /// </summary>
        private bool cancel_;

        /// <summary>
        /// Initializes a new instance of the <see cref="PausedPrintingEventArgs"/> class.
        /// </summary>
        /// <param name="reason">The reason the label printing is being paused.</param>
        public PausedPrintingEventArgs(PausedPrintingReason reason)
        {
            // Reason is set only here; the private setter keeps it fixed for the life of the
            // event.
            this.Reason = reason;
        }

        /// <summary>
        /// Gets the reason the label printing was paused.
        /// </summary>
        public PausedPrintingReason Reason
        {
            get
            {
                return this.reason_;
            }

            private set
            {
                this.reason_ = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the printing process should be canceled.
        /// </summary>
        public bool Cancel
        {
            get
            {
                return this.cancel_;
            }

            // Handlers set this to ask for the paused job to be stopped; the value is only read
            // back by whoever raised the event.
            set
            {
                this.cancel_ = value;
            }
        }
    }
}
