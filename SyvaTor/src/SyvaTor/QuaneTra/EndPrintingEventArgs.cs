using System;

namespace SyvaTor.QuaneTra {
    /// <summary>
    /// Supplies additional arguments for the Document's event when it is raised.
    /// </summary>
    /// <seealso cref="Document.EndPrinting"/>
    public class EndPrintingEventArgs : EventArgs {
        private EndPrintingReason mReason;

        /// <summary>
        /// Initializes new instance of the <see cref="EndPrintingEventArgs"/>.
        /// </summary>
        /// <param name="reason">Reason for ending printing.</param>
        public EndPrintingEventArgs(EndPrintingReason reason) {
            this.Reason = reason;
        }

        /// <summary>
        /// Gets the reason for ending printing.
        /// </summary>
        public EndPrintingReason Reason {
            get {
                return this.mReason;
            }
            // The setter is private, so the reason cannot be changed after the instance is built.
            private set {
                this.mReason = value;
            }
        }
    }
}
