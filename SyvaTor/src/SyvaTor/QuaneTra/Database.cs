using System;
using System.Runtime.InteropServices;

namespace SyvaTor.QuaneTra {
    /// <summary>
    /// Represents TEC printer's IDatabase interface.
    /// </summary>
    public class Database : IDisposable {
        /// <summary>
        /// These ids are static, so every Database instance uses the ids found on the first object.
        /// That is correct only while all wrapped objects expose the same dispatch layout.
        /// </summary>
        private static int mIsOpen;
        private static int mConnectionString;
        private static int mQueryFileName;
        private static int mQueryString;
        private static int mClose;

        private DispatchUtility.IDispatch mIDispatch;

        private static void InitDispId(DispatchUtility.IDispatch db) {
            if (db == null) return;
            // A zero IsOpen id is taken to mean that the lookup has not run yet. A null object
            // leaves the ids unset until a later instance supplies one.
            if (mIsOpen != 0) return;

            DispatchUtility.GetDispId(db, "IsOpen", out mIsOpen);
            DispatchUtility.GetDispId(db, "ConnectionString", out mConnectionString);
            DispatchUtility.GetDispId(db, "QueryFileName", out mQueryFileName);
            DispatchUtility.GetDispId(db, "QueryString", out mQueryString);
            DispatchUtility.GetDispId(db, "Close", out mClose);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="Database"/>.
        /// </summary>
        /// <param name="database">IDatabase interface.</param>
        internal Database(DispatchUtility.IDispatch database) {
            this.mIDispatch = database;
            Database.InitDispId(this.mIDispatch);
        }

        /// <summary>
        /// Gets a 'true' value of database is currently open' otherwise false.
        /// </summary>
        public bool IsOpen {
            get {
                // Returns false once the object is disposed, without calling into it. The other
                // properties have no such check and pass the null reference on.
                return (this.mIDispatch != null)
                    && DispatchUtility.GetProperty<bool>(this.mIDispatch, mIsOpen);
            }
        }

        /// <summary>
        /// Gets the fields used by the parameters in the database queries.
        /// </summary>
        public string ConnectionString {
            get {
                return DispatchUtility.GetProperty<string>(this.mIDispatch, mConnectionString);
            }
        }

        /// <summary>
        /// Gets the query file path.
        /// </summary>
        public string QueryFileName {
            get {
                return DispatchUtility.GetProperty<string>(this.mIDispatch, mQueryFileName);
            }
        }

        /// <summary>
        /// Gets the query string.
        /// </summary>
        public string QueryString {
            get {
                return DispatchUtility.GetProperty<string>(this.mIDispatch, mQueryString);
            }
        }

        /// <summary>
        /// Closes open database.
        /// If connection is not established, or a transaction state, a transaction set, or a bulk transfer can not be stopped an error occurs.
        /// If a connection to a cartridge file is established with the cartridge at that time the connection will be closed without an error occurring.
        /// </summary>
        /// <exception><see cref="COMException"/>If the connection is not established, Or a transaction state, a transaction set, or a bulk transfer can not be stopped an error occurs. </exception>
        public void Close() {
            DispatchUtility.InvokeMember(this.mIDispatch, mClose);
        }

        /// <summary>
        /// Releases the internal reference to the IDatabase interface.
        /// </summary>
        public void Dispose() {
            if (this.mIDispatch == null) return;

            // ReleaseComObject lowers the runtime wrapper's reference count. Clearing the field
            // afterwards makes a second Dispose a no-op, and IsOpen then reports false.
            DispatchUtility.Release(this.mIDispatch);
            this.mIDispatch = null;
        }
    }
}
