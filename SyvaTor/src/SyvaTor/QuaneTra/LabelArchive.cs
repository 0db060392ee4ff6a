namespace SyvaTor.QuaneTra
{
    using static DispatchUtility;
    using System;

    /// <summary>
    /// LabelArchive interface
    /// </summary>
    public class LabelArchive : IDisposable
    {
        #region " Members "
        /// <summary>
        /// Private object handle.
        /// </summary>
        private IDispatch m_obj;

        /// <summary>
        /// Locker for reentrant object attributes initialization.
        /// </summary>
        private static readonly object attributeslocker = new object();

        /// <summary>
        /// Dispatch ids are looked up by name once per process and shared by every LabelArchive
        /// instance; zero means not yet resolved.
        /// </summary>
        private static int availableDispId;

        private static int connectedDispId;

        private static int versionDispId;

        private static int historyMaskDispId;

        private static int connectDispId;

        private static int reprintDispId;

        private static int disconnectDispId;

        private static int getCategoriesDispId;

        private static int createDocumentPreviewDispId;
        #endregion

        #region " Constructors / Destructor "
        /// <summary>
        /// Initializing a LabelArchive object with IDispatch parameter.
        /// </summary>
        /// <param name="o">The IDispatch object to initialize with.</param>
        internal LabelArchive(IDispatch o)
        {
            m_obj = o;

            // Resolving ids here means every later property or method call can use a cached id
            // instead of a name lookup.
            ValidateObjectAndProperty(m_obj);
        }

        /// <summary>
        /// Clean up every resources used by objects.
        /// </summary>
        public void Dispose()
        {
            if (m_obj != null)
            {
                // Releases the runtime callable wrapper; other wrappers holding the same COM
                // object are affected, and any later call on this instance fails because the
                // handle is null.
                DispatchUtility.Release(m_obj);
                m_obj = null;
            }
        }
        #endregion

        #region " Properties & Methods "
        /// <summary>
        /// Get database is ready or not.
        /// </summary>
        public bool Available => DispatchUtility.GetProperty<bool>(m_obj, availableDispId, new object[0]);

        /// <summary>
        /// Get server is connected or not.
        /// </summary>
        public bool Connected => DispatchUtility.GetProperty<bool>(m_obj, connectedDispId, new object[0]);

        /// <summary>
        /// Get database file version.
        /// </summary>
        public string Version => DispatchUtility.GetProperty<string>(m_obj, versionDispId, new object[0]);

        /// <summary>
        /// Get or set options for maintaining printing histories.
        /// </summary>
        public int HistoryMask
        {
            get
            {
                return DispatchUtility.GetProperty<int>(m_obj, historyMaskDispId, new object[0]);
            }
            set
            {
                DispatchUtility.SetProperty(m_obj, historyMaskDispId, new object[] { value });
            }
        }

        /// <summary>
        /// Connect to database with user name, password and client id.
        /// </summary>
        /// <param name="user">User name</param>
        /// <param name="password">Password</param>
        /// <param name="client">Client identification</param>
        /// <returns>Return true if connect successful, otherwise return false</returns>
        public bool Connect(string user, string password, string client)
        {
            // The trailing 0 is a fixed fourth argument that callers cannot change.
            return DispatchUtility.InvokeMember<bool>(m_obj, connectDispId, new object[] { user, password, client, 0 });
        }

        /// <summary>
        /// Reprint labels from database history.
        /// </summary>
        /// <param name="reprintData">List of data to re-print</param>
        /// <returns>True if all requested labels have been found and re-printed.</returns>
        public bool Reprint(string reprintData)
        {
            return DispatchUtility.InvokeMember<bool>(m_obj, reprintDispId, new object[] { reprintData });
        }

        /// <summary>
        /// Disconnect database
        /// </summary>
        /// <returns>Return true if disconnect successful</returns>
        public bool Disconnect()
        {
            return DispatchUtility.InvokeMember<bool>(m_obj, disconnectDispId, new object[0]);
        }

        /// <summary>
        /// Get archived label categories
        /// </summary>
        public PluginInterface.LasCategory[] GetCategories()
        {
            // Both filter arguments are passed as empty strings.
            var arrCatDetailes = DispatchUtility.InvokeMember<Array>(m_obj, getCategoriesDispId, new object[] { string.Empty, string.Empty });
            // A null result yields an empty array rather than null, so callers can always iterate
            // the result.
            if (arrCatDetailes == null)
            {
                return new PluginInterface.LasCategory[0];
            }

            // The result is read as a one-dimensional array of rows, each row itself an array of a
            // name and two integers.
            PluginInterface.LasCategory[] categories = new PluginInterface.LasCategory[arrCatDetailes.Length]; // Limit to 1 dimentional array with length per dimension

            for (int i = 0; i < categories.Length; i++)
            {
                Array temp = arrCatDetailes.GetValue(i) as Array;

                // A row that is not an array leaves a null entry at that index, so the returned
                // array can contain nulls.
                if (temp != null)
                {
                    // A row with fewer than three elements throws here, and the casts throw if the
                    // second or third element is not a boxed int.
                    categories[i] = new PluginInterface.LasCategory(temp.GetValue(0) as string, (int)temp.GetValue(1), (int)temp.GetValue(2));
                }
            }

            return categories;
        }

        /// <summary>
        ///     Create a document preview from a given label archive ID and variable set number.
        /// </summary>
        /// <param name="tcArchiveLabelId">The label archive identifier.</param>
        /// <param name="variableSetNumber">The variable set number.</param>
        /// <param name="printImagePath">The print image path.</param>
        /// <returns>True on success</returns>
        public bool CreateDocumentPreview(long tcArchiveLabelId, long variableSetNumber, string printImagePath)
        {
            return DispatchUtility.InvokeMember<bool>(m_obj, createDocumentPreviewDispId, new object[] { tcArchiveLabelId, variableSetNumber, printImagePath });
        }
        #endregion

        #region " Private methods "
        /// <summary>
        /// Initialize dispatch values if not initialized.
        /// </summary>
        /// <param name="o"></param>
        private static void ValidateObjectAndProperty(IDispatch o)
        {
            if (o != null)
            {
                lock (attributeslocker)
                {
                    // The first resolved id doubles as the "already resolved" flag, so all ids are
                    // filled together under the lock; if a lookup throws partway, later ids stay
                    // zero while availableDispId may already be set.
                    if (availableDispId == 0)
                    {
                        DispatchUtility.GetDispId(o, "Available", out availableDispId, true);

                        DispatchUtility.GetDispId(o, "Connected", out connectedDispId, true);

                        DispatchUtility.GetDispId(o, "Version", out versionDispId, true);

                        DispatchUtility.GetDispId(o, "HistoryMask", out historyMaskDispId, true);

                        DispatchUtility.GetDispId(o, "Connect", out connectDispId, true);

                        DispatchUtility.GetDispId(o, "Reprint", out reprintDispId, true);

                        DispatchUtility.GetDispId(o, "Disconnect", out disconnectDispId, true);

                        DispatchUtility.GetDispId(o, "GetCategories", out getCategoriesDispId, true);

                        DispatchUtility.GetDispId(o, "CreateDocumentPreview", out createDocumentPreviewDispId, true);
                    }
                }
            }
        }
        #endregion
    }
}
