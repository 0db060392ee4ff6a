using System;
using System.Runtime.InteropServices;
using Dravenex.Helpers;

namespace SyvaTor.QuaneTra
{
    /// <summary>
    /// Documents class supports opening documents in QuaneTra.
    /// </summary>
    public class Documents : IDisposable
    {
        /// <summary>
        /// DISPIDs are static, so every Documents instance shares one lookup; they assume all
        /// wrapped objects expose the same member layout.
        /// </summary>
        static int dispid_DefaultExt;
        static int dispid_GetCount;
        static int dispid_Open;
        static int dispid_CloseAll;
        DispatchUtility.IDispatch m_disp;

        /// <summary>
        /// Capture the DISPIDs.
        /// </summary>
        /// <remarks>
        /// The dispids are fetched from the object once, when they are not already set.
        /// </remarks>
        static void CacheDispids(DispatchUtility.IDispatch f)
        {
            if (f == null)
                return;

            // A zero DefaultExt DISPID means "not yet cached", so the lookups run again until that
            // one resolves to a nonzero value.
            if (dispid_DefaultExt != 0)
                return;

            // The four lookups run in a fixed sequence; only the first is tested as the cache
            // flag, so it must stay first.
            DispatchUtility.GetDispId(f, ResourceStrings.LookupString(30064), out dispid_DefaultExt, true);
            DispatchUtility.GetDispId(f, ResourceStrings.LookupString(30298), out dispid_GetCount, true);
            DispatchUtility.GetDispId(f, ResourceStrings.LookupString(30624), out dispid_Open, true);
            DispatchUtility.GetDispId(f, ResourceStrings.LookupString(30598), out dispid_CloseAll, true);
        }

        internal Documents(DispatchUtility.IDispatch f)
        {
            // A null object is stored as is; CacheDispids skips it and later calls go through with
            // unset DISPIDs.
            m_disp = f;
            CacheDispids(m_disp);
        }


        /// <summary>
        /// Gets the default extension.
        ///     This read only property allows an external program to determine 
        ///     the extension for the currently installed QuaneTra DLL.
        /// </summary>
        public string DefaultExt
        {
            get
            {
                return DispatchUtility.GetProperty<string>(m_disp, dispid_DefaultExt);
            }
        }

        /// <summary>
        /// Gets the number of documents currently open in QuaneTra.
        /// </summary>
        public int Count
        {
            get
            {
                return DispatchUtility.InvokeMember<int>(m_disp, dispid_GetCount);
            }
        }

        /// <summary>
        /// The OpenDocument method opens a document in QuaneTra.
        /// Opened documents are added to the Documents collection.
        /// </summary>
        /// <param name="fileName">The document filename, including full path information.</param>
        /// <param name="readOnly">If <b>true</b>, open the document as readonly.</param>
        /// <returns>the opened document Document object</returns>
        public Document OpenDocument(string fileName, bool readOnly)
        {
            // The file name is passed along with the returned dispatch object so the Document
            // keeps the path it was opened from.
            var doc = new Document(DispatchUtility.InvokeMember<DispatchUtility.IDispatch>(m_disp, dispid_Open, fileName, readOnly), fileName);
            // Form triggering is switched off only when the open produced a usable document, so no
            // input form pops up on open; an invalid document is still returned.
            if (doc.IsValid)
                doc.TriggerForm = TriggerFormType.Never;
            return doc;
        }

        /// <summary>
        /// The CloseAll method closes all open documents.
        /// </summary>
        public void CloseAll()
        {
            // The false argument goes to the close call as its only parameter.
            DispatchUtility.InvokeMember(m_disp, dispid_CloseAll, false);
        }

        /// <summary>
        /// Formally release the reference to the COM object.
        /// </summary>
        public void Dispose()
        {
            if (m_disp == null)
                return;

            // Releases this wrapper's reference; nulling the field makes a second Dispose a no-op.
            DispatchUtility.Release(m_disp);
            m_disp = null;
        }
    }
}
