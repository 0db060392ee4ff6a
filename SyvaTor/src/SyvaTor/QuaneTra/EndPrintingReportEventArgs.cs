using System;

namespace SyvaTor.QuaneTra {
    /// <summary>
    /// Supplies additional arguments for the Document's event when it is raised.
    /// </summary>
    /// <seealso cref="Document.EndPrintingReport"/>
    public class EndPrintingReportEventArgs : EventArgs {
        private int mLabels;
        private int mPages;

        /// <summary>
        /// Initializes new instance of the <see cref="EndPrintingReportEventArgs"/>.
        /// </summary>
        /// <param name="pages">Number of printed pages.</param>
        /// <param name="labels">Number of printed labels.</param>
        public EndPrintingReportEventArgs(int pages, int labels) {
            this.Pages = pages;
            this.Labels = labels;
        }

        /// <summary>
        /// Gets the number of printed pages.
        /// </summary>
        public int Pages {
            get {
                return this.mPages;
            }
            private set {
                this.mPages = value;
            }
        }

        /// <summary>
        /// Gets the number of printed labels.
        /// </summary>
        public int Labels {
            get {
                return this.mLabels;
            }
            private set {
                this.mLabels = value;
            }
        }
    }
}
