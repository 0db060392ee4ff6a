namespace SyvaTor.QuaneTra
{
    using static DispatchUtility;
    using System;

    /// <summary>
    /// Options allow the user to access the current application settings and change them programmatically.
    /// </summary>
    public class Options : IDisposable
    {
        #region " Members "
        /// <summary>
        /// Private object handle.
        /// </summary>
        private IDispatch m_obj;

        /// <summary>
        /// Dispatch ids are shared by every Options instance and resolved on first construction;
        /// zero means not yet resolved.
        /// </summary>
        private static int loadPrinterDispId;

        private static int loadPrinterSetupDispId;

        private static int openMergeDatabaseDispId;

        private static int defaultDocumentPathDispId;

        private static int defaultImagePathDispId;

        private static int defaultUserSettingsPathDispId;

        private static int defaultSharedVarPathDispId;

        private static int defaultSpecificFormulasPathDispId;

        private static int defaultPrintOutPathDispId;

        private static int measureSystemDispId;

        private static int trayNotificationDispId;

        private static int enableTestPrintingDispId;
        #endregion

        #region " Constructors / Destructor "
        /// <summary>
        /// Initializing an Options object with IDispatch parameter.
        /// </summary>
        /// <param name="o">The IDispatch object to initialize with.</param>
        internal Options(IDispatch o)
        {
            m_obj = o;

            // Resolving ids here means every later property access uses a cached id instead of a
            // name lookup.
            ValidateObjectAndProperty(m_obj);
        }

        /// <summary>
        /// Clean up every resources used by objects.
        /// </summary>
        public void Dispose()
        {
            if (m_obj != null)
            {
                // Releases the runtime callable wrapper; any later property access on this
                // instance fails because the handle is null.
                DispatchUtility.Release(m_obj);
                m_obj = null;
            }
        }
        #endregion

        #region " Properties & Methods "

        /// <summary>
        /// Gets or sets a value indicating whether tray notifications are shown.
        /// </summary>
        public bool TrayNotification
        {
            get
            {
                return DispatchUtility.GetProperty<bool>(m_obj, trayNotificationDispId, new object[0]);
            }
            set
            {
                DispatchUtility.SetProperty(m_obj, trayNotificationDispId, new object[] { value });
            }
        }

        /// <summary>
        /// Gets the current measure system.
        /// </summary>
        public Enums.MeasureSystem MeasureSystem => (Enums.MeasureSystem)DispatchUtility.GetProperty<short>(m_obj, measureSystemDispId, new object[0]);

        /// <summary>
        /// Gets or sets a value indicating whether the printer information is loaded.
        /// </summary>
        public bool LoadPrinter
        {
            get
            {
                return DispatchUtility.GetProperty<bool>(m_obj, loadPrinterDispId, new object[0]);
            }
            set
            {
                DispatchUtility.SetProperty(m_obj, loadPrinterDispId, new object[] { value });
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the printer setup is loaded.
        /// </summary>
        public bool LoadPrinterSetup
        {
            get
            {
                return DispatchUtility.GetProperty<bool>(m_obj, loadPrinterSetupDispId, new object[0]);
            }
            set
            {
                DispatchUtility.SetProperty(m_obj, loadPrinterSetupDispId, new object[] { value });
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the merge database is loaded.
        /// </summary>
        public bool OpenMergeDatabase
        {
            get
            {
                return DispatchUtility.GetProperty<bool>(m_obj, openMergeDatabaseDispId, new object[0]);
            }
            set
            {
                DispatchUtility.SetProperty(m_obj, openMergeDatabaseDispId, new object[] { value });
            }
        }

        /// <summary>
        /// Gets or sets an default path for documents.
        /// </summary>
        public string DefaultDocumentPath
        {
            get
            {
                return DispatchUtility.GetProperty<string>(m_obj, defaultDocumentPathDispId, new object[0]);
            }
            set
            {
                DispatchUtility.SetProperty(m_obj, defaultDocumentPathDispId, new object[] { value });
            }
        }

        /// <summary>
        /// Gets or sets an default path for images.
        /// </summary>
        public string DefaultImagePath
        {
            get
            {
                return DispatchUtility.GetProperty<string>(m_obj, defaultImagePathDispId, new object[0]);
            }
            set
            {
                DispatchUtility.SetProperty(m_obj, defaultImagePathDispId, new object[] { value });
            }
        }

        /// <summary>
        /// Gets or sets an default path for user settings.
        /// </summary>
        public string DefaultUserSettingsPath
        {
            get
            {
                return DispatchUtility.GetProperty<string>(m_obj, defaultUserSettingsPathDispId, new object[0]);
            }
            set
            {
                DispatchUtility.SetProperty(m_obj, defaultUserSettingsPathDispId, new object[] { value });
            }
        }

        /// <summary>
        /// Gets or sets an default path for shared variables.
        /// </summary>
        public string DefaultSharedVarPath
        {
            get
            {
                return DispatchUtility.GetProperty<string>(m_obj, defaultSharedVarPathDispId, new object[0]);
            }
            set
            {
                DispatchUtility.SetProperty(m_obj, defaultSharedVarPathDispId, new object[] { value });
            }
        }

        /// <summary>
        /// Gets or sets an default path for the specific formulas.
        /// </summary>
        public string DefaultSpecificFormulasPath
        {
            get
            {
                return DispatchUtility.GetProperty<string>(m_obj, defaultSpecificFormulasPathDispId, new object[0]);
            }
            set
            {
                DispatchUtility.SetProperty(m_obj, defaultSpecificFormulasPathDispId, new object[] { value });
            }
        }

        /// <summary>
        /// Gets or sets an default path for the print out.
        /// </summary>
        public string DefaultPrintOutPath
        {
            get
            {
                return DispatchUtility.GetProperty<string>(m_obj, defaultPrintOutPathDispId, new object[0]);
            }
            set
            {
                DispatchUtility.SetProperty(m_obj, defaultPrintOutPathDispId, new object[] { value });
            }
        }

        /// <summary>
        /// whether test printing is enabled
        /// </summary>
        public bool EnableTestPrinting
        {
            get
            {
                return DispatchUtility.GetProperty<bool>(m_obj, enableTestPrintingDispId, new object[0]);
            }
            set
            {
                DispatchUtility.SetProperty(m_obj, enableTestPrintingDispId, new object[] { value });
            }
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
                // Unlike LabelArchive, this check runs without a lock, so two threads constructing
                // Options at the same time may both run the lookups. The first id is the flag, so
                // if a lookup throws partway the remaining ids stay zero.
                if (loadPrinterDispId == 0)
                {
                    DispatchUtility.GetDispId(o, "LoadPrinter", out loadPrinterDispId, true);

                    DispatchUtility.GetDispId(o, "LoadPrinterSetup", out loadPrinterSetupDispId, true);

                    DispatchUtility.GetDispId(o, "OpenMergeDatabase", out openMergeDatabaseDispId, true);

                    DispatchUtility.GetDispId(o, "DefaultDocumentPath", out defaultDocumentPathDispId, true);

                    DispatchUtility.GetDispId(o, "DefaultImagePath", out defaultImagePathDispId, true);

                    DispatchUtility.GetDispId(o, "DefaultUserSettingsPath", out defaultUserSettingsPathDispId, true);

                    DispatchUtility.GetDispId(o, "DefaultSharedVarPath", out defaultSharedVarPathDispId, true);

                    DispatchUtility.GetDispId(o, "DefaultSpecificFormulasPath", out defaultSpecificFormulasPathDispId, true);

                    DispatchUtility.GetDispId(o, "DefaultPrintOutPath", out defaultPrintOutPathDispId, true);

                    DispatchUtility.GetDispId(o, "MeasureSystem", out measureSystemDispId, true);

                    DispatchUtility.GetDispId(o, "TrayNotification", out trayNotificationDispId, true);

                    DispatchUtility.GetDispId(o, "EnableTestPrinting", out enableTestPrintingDispId, true);
                }
            }
        }
        #endregion
    }
}
