using System;
using System.Runtime.InteropServices;

namespace SyvaTor.QuaneTra {
    /// <summary>
    /// Represents Label's IDocObject interface.
    /// </summary>
    public class DocObject : IDisposable {
        /// <summary>
        /// These ids are static, so they are resolved from the first element wrapped. Other
        /// elements are assumed to use the same dispatch ids.
        /// </summary>
        private static int mType;
        private static int mName;

        private DispatchUtility.IDispatch mIDispatch;

        private static void InitDispId(DispatchUtility.IDispatch obj) {
            if (obj == null) return;
            // A zero Type id is taken to mean the lookup has not run yet. Name is resolved in the
            // same pass, so its id is valid whenever Type's is.
            if (mType != 0) return;

            DispatchUtility.GetDispId(obj, "Type", out mType);
            DispatchUtility.GetDispId(obj, "Name", out mName);
        }

        /// <summary>
        /// Passing null is allowed here. The instance then reports IsValid as false, and the id
        /// lookup is put off until a later instance supplies an object.
        /// </summary>
        internal DocObject(DispatchUtility.IDispatch obj) {
            this.mIDispatch = obj;
            DocObject.InitDispId(this.mIDispatch);
        }

        /// <summary>
        /// Gets a value indicating whether the receiver is valid or not.
        /// </summary>
        public bool IsValid {
            get {
                return this.mIDispatch != null;
            }
        }

        /// <summary>
        /// Gets label's object type.
        /// </summary>
        public DocObjectType Type {
            get {
                // The engine returns the type as a short, and it is cast to DocObjectType without
                // a range check.
                return (DocObjectType)DispatchUtility.GetProperty<short>(this.mIDispatch, mType);
            }
        }

        /// <summary>
        /// Gets / sets the name of the label element.
        /// </summary>
        /// A system error occurs if the document or element acquisition fails, and an E_INVALIDARG exception occurs if the specified argument value is not NULL(VB: Nothing).
        /// Note, however, that undefined values are passed to the InValue argument. 
        /// Call the get method referring to the out value or return value of the argument to check whether the call result is OK.
        /// TKMWTPec.dll has already released the object reference held by the Document that has not been released because of an error.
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
        public string Name {
            // The new name is sent through the shared Name id. Reading Name straight afterwards
            // goes back to the engine, so it returns whatever name the engine actually stored.
            set {
                DispatchUtility.SetProperty(this.mIDispatch, mName, value);
            }
            get {
                return DispatchUtility.GetProperty<string>(this.mIDispatch, mName);
            }
        }

        /// <summary>
        /// Obtains the specified element's extended attribute value or an embedded document name.
        /// </summary>
        /// <param name="name">Property name of the target element or embedded document.</param>
        /// <returns>If the Method succeeds, the return value is the specified element value or the embedded document name.</returns>
        /// <exception cref="COMException">If the method fails, an exception occurs.</exception>
        /// The following table shows the properties that are referenced by the value specified in InName.
        /// Name | Type | Description |
        /// ---- | ---- | ----------- |
        /// name | string | Returns the name of the element, or the name of the embedded document if the embedded document. |
        /// value | string | Returns the value of the element. If the element is a text (character string) element, the text is included. If the element is a graphic element, the image is not included. Returns an empty string if it is not a character string or graphic element. |
        /// font_type | string | Returns the font type (FONT_TRUETYPE/FONT_VECTOR/FONT_BITMAP) of the character string element. Returns an empty string if the element is other than the character string element.
        /// font_bitmap_type | string | Returns the character type (SINGLE_BYTE/DOUBLE_BYTE) of the character string element. Returns an empty string if the font type of the character string element is not a bitmap font, or if the element is any element other than the character string element.
        /// font_bitmap_att_single_height | string | Character height of single-byte characters of character string element. Character attribute is that of bitmap font.
        /// font_bitmap_att_single_width | string | Character width of single-byte characters of character string element. Character attribute is that of bitmap font.
        /// font_bitmap_att_double_height | string | Character height of double-byte characters of character string element. Character attribute is that of bitmap font.
        /// font_bitmap_att_double_width | string | Character width of double-byte characters of character string element. Character attribute is that of bitmap font.
        /// font_bitmap_att_horizontal_space | string | Value added to single-byte character spacing for the character string element. Character attribute is that of bitmap font.
        /// font_bitmap_att_vertical_space | string | Value added to line spacing of the character string element. Character attribute is that of bitmap font.
        /// font_bitmap_att_style_bold | string | Returns a value indicating whether the character string element is bold. Character attribute is that of bitmap font. If the True value is returned, the character string is bold.
        /// font_bitmap_att_style_italic | string | Returns a value indicating whether the character string element is italic. Character attribute is that of bitmap font. If the True value is returned, the character string is italic.
        /// font_bitmap_att_style_under_line | string | Returns a value indicating whether the character string element is underlined. Character attribute is that of bitmap font. If the True value is returned, the character string is underlined.
        /// font_bitmap_att_style_strike_out | string | Returns a value indicating whether the character string element is struck through. Character attribute is that of bitmap font. If the True value is returned, the character string is struck through.
        /// font_bitmap_att_style_outline | string | Returns a value indicating whether the character string element is an outline font. Character attribute is that of bitmap font. If the True value is returned, the text string is an outline font character.
        /// font_bitmap_att_style_background | string | Returns a value indicating whether the character string element has a background pattern set. Character attribute is that of bitmap font. If the True value is returned, a background pattern is set for the character string.
        /// font_bitmap_att_sync | string | Image synchronization flag of the character string element. Character attribute is that of bitmap font. When a string is left-aligned, the image synchronization flag has a value of Leftize. When a string is centered, the image synchronization flag has a value of Center. When a string is right-aligned, the image synchronization flag has a value of Rightize.
        /// font_logical_att_face_name | string | Returns a logical font's font family name of the text string of the text element. If the text is linked to an image, returns an empty string.
        /// font_logical_att_scale_v | string | Returns a logical font's character height standard ratio of the text string of the text element. However, if the ratio is set to the default value, will return an empty string. If the of text is linked to an image, returns an empty string.
        /// font_logical_att_scale_h | string | Returns a logical font's character width standard ratio of the text string of the text element. However, if the ratio is set to the default value, will return an empty string. If the of text is linked to an image, returns an empty string.
        /// font_logical_att_space | string | Returns standard ratio of the logical font character space (horizontal) of the text string of the text element. However, if the ratio is set to the default value, will return an empty string. If the of text is linked to an image, returns an empty string.
        /// font_logical_att_line_feed_space | string | Returns a value added to line spacing of the character string element. If the element is linked to an image, returns an empty string.
        /// font_logical_att_flag | string |Returns a flag of the logical font related to a text element. If the element is linked to an image, returns an empty string.
        /// font_logical_att_flag_bold | string | Returns a value indicating whether the character string element is bold. Character attribute is that of logical font. If the True value is returned, the character string is bold. If the element is linked to an image, returns an empty string.
        /// font_logical_att_flag_italic | string | Returns a value indicating whether the character string element is italic. Character attribute is that of logical font. If the True value is returned, the character string is italic. If the element is linked to an image, returns an empty string.
        /// font_logical_att_flag_under_line | string | Returns a value indicating whether the character string element is underlined. Character attribute is that of logical font. If the True value is returned, the character string is underlined. If the element is linked to an image, returns an empty string.
        /// font_logical_att_flag_strike_out | string | Returns a value indicating whether the character string element is struck through. Character attribute is that of logical font. If the True value is returned, the character string is struck through. If the element is linked to an image, returns an empty string.
        /// font_logical_att_flag_write_mode | string | Returns a printing mode flag of a logical font related to a text element. Character attribute is that of logical font. If the element is linked to an image, returns an empty string.
        /// font_logical_att_flag_mwa_write_mode | string | The printer returns a MCWA output mode flag for a logical font associated with a text element. Character attribute is that of logical font. The printer returns an empty string if the element is linked to an image.
        /// font_logical_att_link_type | string | If the printer is linked with an image, the constant that specifies the image printing position is returned. Character attribute is that of logical font. The printer returns an empty string if the element is not linked to an image.
        /// parameter_bar_disp_start | string | Returns a start character in parameter barcode element
        /// parameter_bar_disp_cnt | string | Returns the number of characters in parameter barcode element.
        /// parameter_bar_space | string | Returns the character spacing in the parameter barcode element. This is the data itself, not the spacing that exists between characters. Note that the value is a space between barcode elements, not character spacing within the print module.
        /// index | string | Returns the index (discontinuous value separated by a dagger dependent on document data) of the print module that is controlled by the other object itself.
        /// id | string | Returns all the character strings related to the print module that are specified as arguments. Returns a string enumerated with an ordinal character (also may return an empty string)
        /// type | string | Gets the type of print module. A constant can be returned and the type of print module can be judged.
        /// left | string | Gets the left end of the print module in relative coordinates of the document.
        /// top | string | Gets the top end of the print module in relative coordinates of the document.
        /// log_width | string | Gets the entire width of the print module. Returns the value of the actual required width. The rotation angle is considered.
        /// log_height | string | Gets the entire height of the print module. Returns the value of the actual required height. The rotation angle is considered.
        /// real_width | string | Gets the actual width of the element. The rotation angle is not considered. Rotation angle is returned by the get_rotation() function below.
        /// real_height | string | Gets the actual height of the element. Rotation angle is not considered. Rotation angle is returned by the get_rotation() function below.
        /// rotation | string | Gets the rotation angle of an element.
        /// border_color | string | Gets the outline color of an element.
        /// plain_color | string | Gets the fill color of an element.
        /// shadow_color | string | Gets the shadow color of an element. If there is no shadow, the default color is set (you will not receive the black indicates no shadow, so monitor the shadow exists or not by shadow_template or shadow_thick).
        /// border_thick | string | Gets the outline thickness of an element.
        /// shadow_template | string | Gets a plate design number for shadow image for un-printed elements only (the design number is returned also without shadow). To get the base point style of the shadow, use the get_shadow_style method.
        /// shadow_thick | string | Gets the shadow thickness for un-printed elements only (the thickness is returned also without shadow). To get the base point style of the shadow, use the get_shadow_style method.
        /// photo | string | Gets the path of a picture element, whether the picture is imported as a link or embedded as the entity data. But cgm does not support yet.
        /// direct_or_indirect | string | Determines if the path of the picture (GetPropertyByName("photo")) is direct or indirect.
        /// original_account | string | Gets the account name of the users who created the label file. When the edit history is disabled, a copy of the SaveDrzLabel is "Z + original account 9 - characters". If the file has never been saved after creating a new file, an empty string is returned.
        /// original_machine | string | Gets the name of the machine of the users who created the label file. When the edit history is disabled, a copy of the SaveDrzLabel is "Z + original machine name 15 -(n) characters". If the file has never been saved after creating a new file, an empty string is returned.
        /// original_date | string | Gets the date when the label file was created. If the file is newly created and has never been saved, a null string is returned.
        /// after_account | string | Gets the account name of the users who saves the label file. If the object has never been saved since it was created, a null string is returned.
        /// after_machine | string | Gets the machine name of the users who saves the label file. If the object has never been saved since it was created, a null string is returned.
        /// after_date | string | Gets the date when the label file was saved. If the file is newly created and has never been saved, a null string is returned.
        /// </remarks>
        public string GetPropertyByName(string name) {
            // Unlike the typed properties, this call looks up the member by its string name every
            // time, so names not in the id cache still work. The result is turned into text with
            // ToString.
            return DispatchUtility.GetProperty<object>(this.mIDispatch, name).ToString();
        }

        /// <summary>
        /// Sets the specified element's extended attribute value or the embedded document name.
        /// </summary>
        /// <param name="name">Property name of the target element or embedded document.</param>
        /// <param name="value">Property name of the target element.</param>
        public void SetPropertyByName(string name, string value) {
            int iValue;
            // The int parse must come first. Otherwise a digit string could be sent with the wrong
            // variant type.
            bool isInt = int.TryParse(value, out iValue);
            if (isInt) {
                DispatchUtility.SetProperty(this.mIDispatch, name, iValue);
                return;
            }

            // This is reached only when the text is not an integer. The check is case-insensitive,
            // so "true" and "FALSE" both parse.
            bool bValue;
            bool isBool = bool.TryParse(value, out bValue);
            if (isBool) {
                DispatchUtility.SetProperty(this.mIDispatch, name, bValue);
                // Text that is neither an int nor a bool is sent as a string below.
                return;
            }

            DispatchUtility.SetProperty(this.mIDispatch, name, value);
        }

        /// <summary>
        /// Releases the internal reference to the IDocObject interface.
        /// </summary>
        public void Dispose() {
            if (this.mIDispatch == null) return;

            // The wrapper's reference is released once, and the field is cleared so a second
            // Dispose does nothing and IsValid becomes false.
            DispatchUtility.Release(this.mIDispatch);
            this.mIDispatch = null;
        }
    }
}
