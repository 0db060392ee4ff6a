using System;
using System.Runtime.InteropServices;

namespace SyvaTor.QuaneTra {
    /// <summary>
    /// This class is the implementation of the eventsource interface
    /// The class inherits from PrintEngineBase
    /// </summary>
    [TypeLibType(TypeLibTypeFlags.FHidden), ClassInterface(ClassInterfaceType.None)]
    internal sealed class PrintEventSource : PrintEngineBase {
        /// <summary>
        /// Each handler field holds one delegate that the matching Raise method calls. Assigning
        /// through the property replaces any handler already stored, so listeners are not added
        /// together as they are with an event.
        /// </summary>
        private EventHandler<DocumentEventArgs> mBeginPrintingDelegate;
        private EventHandler<EventArgs> mChangeDelegate;
        private EventHandler<EventArgs> mCloseDelegate;
        private EventHandler<EndPrintingEventArgs> mEndPrintingDelegate;
        private EventHandler<PausedPrintingEventArgs> mPausedPrintingDelegate;
        private EventHandler<ProgressPrintingEventArgs> mProgressPrintingDelegate;
        private EventHandler<EndPrintingReportEventArgs> mEndPrintingReportDelegate;
        private int mCookie;

        public EventHandler<DocumentEventArgs> BeginPrintingDelegate {
            get {
                return this.mBeginPrintingDelegate;
            }
            set {
                this.mBeginPrintingDelegate = value;
            }
        }

        public EventHandler<EventArgs> ChangeDelegate {
            get {
                return this.mChangeDelegate;
            }
            set {
                this.mChangeDelegate = value;
            }
        }

        public EventHandler<EventArgs> CloseDelegate {
            get {
                return this.mCloseDelegate;
            }
            set {
                this.mCloseDelegate = value;
            }
        }

        public EventHandler<EndPrintingEventArgs> EndPrintingDelegate {
            get {
                return this.mEndPrintingDelegate;
            }
            set {
                this.mEndPrintingDelegate = value;
            }
        }

        public EventHandler<PausedPrintingEventArgs> PausedPrintingDelegate {
            get {
                return this.mPausedPrintingDelegate;
            }
            set {
                this.mPausedPrintingDelegate = value;
            }
        }

        public EventHandler<ProgressPrintingEventArgs> ProgressPrintingDelegate {
            get {
                return this.mProgressPrintingDelegate;
            }
            set {
                this.mProgressPrintingDelegate = value;
            }
        }

        public EventHandler<EndPrintingReportEventArgs> EndPrintingReportDelegate {
            get {
                return this.mEndPrintingReportDelegate;
            }
            set {
                this.mEndPrintingReportDelegate = value;
            }
        }

        // This property gets and sets the current cookie, which is the cooke that this eventsource
        // object has with the eventsource.
        public int Cookie {
            get {
                return this.mCookie;
            }
            set {
                this.mCookie = value;
            }
        }

        // This method will be called by the eventsource for DBeginPrintingEventHandler event.

        public void RaiseBeginPrinting(string fileName) {
            if ((this.BeginPrintingDelegate != null)) {
                this.BeginPrintingDelegate(this, new DocumentEventArgs(fileName));
            }
        }

        // This method will be called by the eventsource for DChangeEventHandler event.

        public void RaiseChange() {
            if ((this.ChangeDelegate != null)) {
                this.ChangeDelegate(this, new EventArgs());
            }
        }

        // This method will be called by the eventsource for DCloseEventHandler event.

        public void RaiseClose() {
            if ((this.CloseDelegate != null)) {
                this.CloseDelegate(this, new EventArgs());
            }
        }

        // This method will be called by the eventsource for DEndPrintingEventHandler event.

        public void RaiseEndPrinting(int reason) {
            if ((this.EndPrintingDelegate != null)) {
                this.EndPrintingDelegate(this, new EndPrintingEventArgs(((EndPrintingReason)(reason))));
            }
        }

        // This method will be called by the eventsource for DPausedPrintingEventHandler event.

        public void RaisePausedPrinting(int reason, ref short retVal) {
            EventHandler<PausedPrintingEventArgs> ev = this.PausedPrintingDelegate;
            if ((ev != null)) {
                // The reason is cast without checking, so a value with no named member reaches the
                // handler unchanged.
                PausedPrintingEventArgs e = new PausedPrintingEventArgs(((PausedPrintingReason)(reason)));
                this.PausedPrintingDelegate(this, e);
                // Cancel is read only after the handler returns, because the handler is what sets
                // it.
                retVal = ((e.Cancel) ? ((short)(-1)) : ((short)(0)));
            }
        }

        // This method will be called by the eventsource for DProgressPrintingEventHandler event.

        public void RaiseProgressPrinting(short finished, ref short percentage) {
            if ((this.ProgressPrintingDelegate != null)) {
                ProgressPrintingEventArgs e = new ProgressPrintingEventArgs(finished);
                this.ProgressPrintingDelegate(this, e);
            }
        }

        // This method will be called by the eventsource for DEndPrintingReportHandler event.

        public void RaiseEndPrintingReport(int pages, int labels) {
            if ((this.EndPrintingReportDelegate != null)) {
                this.EndPrintingReportDelegate(this, new EndPrintingReportEventArgs(pages, labels));
            }
        }
    }
}
