namespace SyvaTor.QuaneTra
{
    using static DispatchUtility;
    using System;

    /// <summary>
    /// Pick list able allows the user to access the current programmable pick list and change it programmatically
    /// </summary>
    public class PickList : IPickList, IDisposable
    {
        #region " Members "
        /// <summary>
        /// Private object handle.
        /// </summary>
        private IDispatch m_obj;

        /// <summary>
        /// These ids are fixed numbers assigned in the static constructor, not looked up by name,
        /// so they must match the engine's dispatch table exactly.
        /// </summary>
        private static int getNameDispId;

        private static int getSharedDispId;

        private static int getDefaultDispId;

        private static int getValueDispId;

        private static int setValueDispId;

        private static int addValueDispId;

        private static int deleteValueDispId;

        private static int getCountDispId;

        private static int showDialogDispId;

        private static int getVariableNameDispId;

        private static int getVariableSeparatorDispId;

        private static int getVariableDefaultTagItemDispId;

        private static int loadSharedListDispId;
        #endregion

        #region " Constructors / Destructor "
        /// <summary>
        /// Initializes the fixed dispatch identifiers of the pick list members.
        /// </summary>
        static PickList()
        {
            getNameDispId = 257;
            getSharedDispId = 258;
            getDefaultDispId = 259;
            getValueDispId = 337;
            setValueDispId = 338;
            addValueDispId = 339;
            deleteValueDispId = 340;
            getCountDispId = 341;
            showDialogDispId = 342;
            getVariableNameDispId = 260;
            getVariableSeparatorDispId = 261;
            getVariableDefaultTagItemDispId = 262;
            loadSharedListDispId = 343;
        }

        /// <summary>
        /// Initializing a PickList object with IDispatch parameter.
        /// </summary>
        /// <param name="o">The IDispatch object to initialize with.</param>
        internal PickList(IDispatch o)
        {
            // No id lookup is needed here, so construction does not touch the COM object.
            m_obj = o;
        }

        /// <summary>
        /// Release the allocated resources.
        /// </summary>
        public void Dispose()
        {
            if (m_obj != null)
            {
                // Releases the runtime callable wrapper; any later call on this instance fails
                // because the handle is null.
                DispatchUtility.Release(m_obj);
                m_obj = null;
            }
        }
        #endregion

        #region " Properties "
        /// <summary>
        /// Gets the count of values in the current pick list
        /// </summary>
        public int Count
        {
            get
            {
                // The engine returns a 16-bit count, which is widened to int.
                return Convert.ToInt32(DispatchUtility.InvokeMember<short>(m_obj, getCountDispId, new object[0]));
            }
        }

        /// <summary>
        /// Gets or sets the name of the pick list
        /// </summary>
        public string Name
        {
            get
            {
                return DispatchUtility.GetProperty<string>(m_obj, getNameDispId, new object[0]);
            }
            set
            {
                DispatchUtility.SetProperty(m_obj, getNameDispId, new object[] { value });
            }
        }

        /// <summary>
        /// Shares or unshares a pick list between the current printers
        /// </summary>
        public bool Shared
        {
            get
            {
                return DispatchUtility.GetProperty<bool>(m_obj, getSharedDispId, new object[0]);
            }
            set
            {
                DispatchUtility.SetProperty(m_obj, getSharedDispId, new object[] { value });
            }
        }

        /// <summary>
        /// Gets or sets the default pick list item
        /// </summary>
        public int DefaultId
        {
            get
            {
                int id = Convert.ToInt32(DispatchUtility.GetProperty<short>(m_obj, getDefaultDispId, new object[0]));
                // The engine counts items from 1, while this property counts from 0; negative
                // values pass through unchanged. For example, engine value 3 becomes 2 and -1
                // stays -1, so an engine value of 0 would also read as -1.
                return id >= 0 ? id - 1 : id;
            }
            set
            {
                // This is the reverse mapping: 2 is sent as 3 and negative values are sent as they
                // are. Convert.ToInt16 throws OverflowException for values outside the short
                // range.
                DispatchUtility.SetProperty(m_obj, getDefaultDispId, new object[] { Convert.ToInt16(value < 0 ? value : value + 1) });
            }
        }
        #endregion

        #region " Methods "
        /// <summary>
        /// Gets an item from the current pick list
        /// </summary>
        /// <param name="id">The identification number of the item, starting at 0 (index).</param>
        /// <returns>The current value</returns>
        public string GetValue(int id)
        {
            // The zero-based id is shifted to the engine's one-based numbering, so id 0 reads the
            // first item. Ids at or above 32767 overflow Convert.ToInt16.
            return DispatchUtility.InvokeMember<string>(m_obj, getValueDispId, new object[] { Convert.ToInt16(id + 1) });
        }

        /// <summary>
        /// Sets an item in the current pick list.
        /// </summary>
        /// <param name="id">The identification number of the item, starting at 0 (index).</param>
        /// <param name="sValue">The string value to change it to</param>
        public void SetValue(int id, string sValue)
        {
            // Uses the same zero-based to one-based shift as GetValue.
            DispatchUtility.InvokeMember(m_obj, setValueDispId, new object[] { Convert.ToInt16(id + 1), sValue });
        }

        /// <summary>
        /// Adds an item to the current pick list
        /// </summary>
        /// <param name="sValue">The string value to add</param>
        /// <returns>True if successful</returns>
        public bool AddValue(string sValue)
        {
            return DispatchUtility.InvokeMember<bool>(m_obj, addValueDispId, new object[] { sValue });
        }

        /// <summary>
        /// Deletes an item from the current pick list
        /// </summary>
        /// <param name="id">The identification number of the item.</param>
        /// <returns>True if successful</returns>
        public bool DeleteValue(int id)
        {
            // The id is sent unshifted, unlike GetValue and SetValue.
            return DispatchUtility.InvokeMember<bool>(m_obj, deleteValueDispId, new object[] { Convert.ToInt16(id) });
        }

        /// <summary>
        /// Opens the pick list dialog to allow user to select an item from the list.
        /// </summary>
        /// <param name="hParent">Handle to parent window</param>
        /// <returns>The identification number of the item, starting at 1 (index).</returns>
        public int ShowDialog(IntPtr hParent)
        {
            // The result uses one-based numbering, unlike the zero-based ids taken by GetValue and
            // SetValue. The handle is narrowed to 32 bits, and IntPtr.ToInt32 throws
            // OverflowException in a 64-bit process when the value does not fit.
            return DispatchUtility.InvokeMember<int>(m_obj, showDialogDispId, new object[] { hParent.ToInt32() });
        }

        /// <summary>
        /// Name of the variable that contains the selected pick list item or NULL.  If Filed contains
        /// a comma (,) the item will contain the selected item and its identifying number.
        /// </summary>
        public string VariableName
        {
            get
            {
                return DispatchUtility.GetProperty<string>(m_obj, getVariableNameDispId, new object[0]);
            }
            set
            {
                DispatchUtility.SetProperty(m_obj, getVariableNameDispId, new object[] { value });
            }
        }

        /// <summary>
        /// Variable item separator to be used when the Variable field contains a comma (,).
        /// </summary>
        public string VariableSeparator
        {
            get
            {
                return DispatchUtility.GetProperty<string>(m_obj, getVariableSeparatorDispId, new object[0]);
            }
            set
            {
                DispatchUtility.SetProperty(m_obj, getVariableSeparatorDispId, new object[] { value });
            }
        }

        /// <summary>
        /// Gets the Variable Default Tag Item.
        /// </summary>
        public string VariableDefaultTagItem
        {
            get
            {
                return DispatchUtility.GetProperty<string>(m_obj, getVariableDefaultTagItemDispId, new object[0]);
            }
            set
            {
                DispatchUtility.SetProperty(m_obj, getVariableDefaultTagItemDispId, new object[] { value });
            }
        }

        /// <summary>
        /// Reads in a pick list that is shared between multiple printers.
        /// </summary>
        public void LoadSharedList()
        {
            DispatchUtility.InvokeMember(m_obj, loadSharedListDispId, new object[0]);
        }
        #endregion
    }
}
