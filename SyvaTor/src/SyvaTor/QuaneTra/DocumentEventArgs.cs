using System;

namespace SyvaTor.QuaneTra {
    /// <summary>
    /// Supplies additional arguments for the Document's event when it is raised.
    /// </summary>
    /// <seealso cref="Document.BeginPrinting"/>
    public class DocumentEventArgs : EventArgs {
        private string mName;

        /// <summary>
        /// Initializes new instance of the <see cref="DocumentEventArgs"/>.
        /// </summary>
        /// <param name="name">Document's file name.</param>
        public DocumentEventArgs(string name) {
            this.Name = name;
        }

        /// <summary>
        /// Gets the document's file name.
        /// </summary>
        public string Name {
            get {
                return this.mName;
            }
            // The setter is private, so the value can only be set when the instance is built.
            private set {
                this.mName = value;
            }
        }
    }
}
