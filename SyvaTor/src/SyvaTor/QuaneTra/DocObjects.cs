using System;
using System.Runtime.InteropServices;

namespace SyvaTor.QuaneTra {
    /// <summary>
    /// Represents Document's IDocObjects interface.
    /// </summary>
    public class DocObjects : IDisposable {
        /// <summary>
        /// The static ids are shared by all collections and resolved from the first one wrapped.
        /// </summary>
        private static int mCount;
        private static int mItem;

        private DispatchUtility.IDispatch mIDispatch;

        private static void InitDispId(DispatchUtility.IDispatch doc) {
            if (doc == null) return;
            // A zero Count id is taken to mean the lookup has not run yet. A null collection
            // leaves both ids unset.
            if (mCount != 0) return;

            DispatchUtility.GetDispId(doc, "Count", out mCount);
            DispatchUtility.GetDispId(doc, "Item", out mItem);
        }

        internal DocObjects(DispatchUtility.IDispatch docObjects) {
            this.mIDispatch = docObjects;
            DocObjects.InitDispId(this.mIDispatch);
        }

        /// <summary>
        /// Releases the internal reference to the IDocObjects interface.
        /// </summary>
        public void Dispose() {
            if (this.mIDispatch == null) return;

            // Releasing the collection's reference leaves any DocObject already taken from it
            // holding its own reference, which must be disposed on its own.
            DispatchUtility.Release(this.mIDispatch);
            this.mIDispatch = null;
        }

        /// <summary>
        /// Gets the number of elements in this document's collected.
        /// </summary>
        public int Count {
            get {
                // The engine returns the count as a short, so it is widened to int here. Each read
                // is a fresh call to the engine, so the count is never cached.
                return Convert.ToInt32(DispatchUtility.GetProperty<short>(this.mIDispatch, mCount));
            }
        }

        /// <summary>
        /// Gets a specified IDocObject interface from the collection of IDocObject interfaces.
        /// </summary>
        /// <param name="index">The number of the element (positive number starting at 1).</param>
        /// <exception cref="COMException"> A system error occurs if the document or element acquisition fails, and an E_INVALIDARG exception occurs if the specified argument value is not NULL(VB: Nothing).
        /// Note, however, that undefined values are passed in the InValue argument.
        /// Call the get method referring to the out value or return value of the argument to check whether the call result is OK.
        /// TKMWTPec.dll has already released the object reference held by the Document that has not been released because of an error. </exception>
        /// <example>
        /// <code>
        ///     Dim errmsg As String
        ///     Dim stat As Integer
        /// 
        ///     Dim Doc As Document
        ///     Dim eleDoc As New Document
        ///     Dim ele As IDocObject
        /// 
        ///     Set Doc = New Document
        ///     Doc.Open "C:\Oops\Data\Sample\Test.lbx"
        ///     On Error Resume Next
        ///     stat = Err.Number
        ///     For i = 1 To Doc.DocObjects.Count
        ///         If (stat) Then Exit For
        /// 
        ///         'Obtains element and embedded document using IDocObject interface.
        ///         Set ele = Doc.DocObjects(i)
        ///         If (ele.Type = doEmbeddedDocument) Then
        ///             Set eleDoc = ele
        ///         Else
        ///             Set eleDoc = Nothing
        ///         End If
        /// 
        ///         ele.Name = "New_" & ele.Name
        ///         'Obtains the name of the element and displays it with the label whose name has been changed by property change.
        ///         MsgBox "ele.Name : " & ele.Name
        ///         If Not (eleDoc Is Nothing) Then
        ///             'Gets the embedded document name and displays it.
        ///             MsgBox "eleDoc.Name : " & eleDoc.Name
        ///         End If
        ///         stat = Err.Number
        ///     Next
        /// 
        ///     errmsg = Err.Description
        ///     On Error GoTo 0
        ///     If (stat) Then
        ///         MsgBox "Not specified element does not exist here. " & errmsg
        ///         Exit Sub
        ///     End If
        /// </code>
        /// </example>
        public DocObject this[int index] {
            get {
                // Valid positions are 0 to Count-1, checked against a fresh Count each time. For
                // example, with 5 elements an index of 5 throws here before the engine is called.
                if (index < 0 || index >= this.Count) {
                    throw new IndexOutOfRangeException(string.Format("The index value {0} is out of the element's range.", index));
                }

                // The zero-based index becomes the engine's one-based number, so index 0 asks for
                // Item(1) and index 4 asks for Item(5). Each call returns a new wrapper, which the
                // caller should dispose.
                return new DocObject(DispatchUtility.InvokeMember<DispatchUtility.IDispatch>(this.mIDispatch, mItem, index + 1));
            }
        }

        /// <summary>
        /// Gets a specified IDocObject interface from the collection of IDocObject interfaces.
        /// </summary>
        /// <param name="name">The name of the element.</param>
        /// <exception cref="COMException"> A system error occurs if the document or element acquisition fails, and an E_INVALIDARG exception occurs if the specified argument value is not NULL(VB: Nothing).
        /// Note, however, that undefined values are passed in the InValue argument.
        /// Call the get method referring to the out value or return value of the argument to check whether the call result is OK.
        /// TKMWTPec.dll has already released the object reference held by the Document that has not been released because of an error. </exception>
        /// <example>
        /// <code>
        ///     Dim errmsg As String
        ///     Dim stat As Integer
        /// 
        ///     Dim Doc As Document
        ///     Dim eleDoc As New Document
        ///     Dim ele As IDocObject
        /// 
        ///     Set Doc = New Document
        ///     Doc.Open "C:\Oops\Data\Sample\Test.lbx"
        ///     On Error Resume Next
        ///     stat = Err.Number
        ///     For i = 1 To Doc.DocObjects.Count
        ///         If (stat) Then Exit For
        /// 
        ///         'Obtains element and embedded document using IDocObject interface.
        ///         Set ele = Doc.DocObjects(i)
        ///         If (ele.Type = doEmbeddedDocument) Then
        ///             Set eleDoc = ele
        ///         Else
        ///             Set eleDoc = Nothing
        ///         End If
        /// 
        ///         ele.Name = "New_" & ele.Name
        ///         'Obtains the name of the element and displays it with the label whose name has been changed by property change.
        ///         MsgBox "ele.Name : " & ele.Name
        ///         If Not (eleDoc Is Nothing) Then
        ///             'Gets the embedded document name and displays it.
        ///             MsgBox "eleDoc.Name : " & eleDoc.Name
        ///         End If
        ///         stat = Err.Number
        ///     Next
        /// 
        ///     errmsg = Err.Description
        ///     On Error GoTo 0
        ///     If (stat) Then
        ///         MsgBox "Not specified element does not exist here. " & errmsg
        ///         Exit Sub
        ///     End If
        /// </code>
        /// </example>
        public DocObject this[string name] {
            get {
                // Here the name is passed to Item as given, with no local check. An unknown name
                // fails in the engine call, not here, and each call returns a new wrapper to
                // dispose.
                return new DocObject(DispatchUtility.InvokeMember<DispatchUtility.IDispatch>(this.mIDispatch, mItem, name));
            }
        }
    }
}
