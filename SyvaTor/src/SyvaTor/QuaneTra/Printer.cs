/*
 * Wraps a COM printer object reached through IDispatch, and calls it by dispatch id through
 * DispatchUtility. The static Init resolves every member id by name from the first non-null object
 * it is handed, and later instances reuse those ids. The constructor must call Init before it
 * reads FullName, because the property lookup needs the resolved id. Dispose releases the COM
 * reference, after which the instance holds null.
 */
using System;
using System.Runtime.InteropServices;

namespace SyvaTor.QuaneTra
{
    public class Printer: IDisposable
    {
        /// <summary>
        /// These ids are static and shared by every Printer instance; a zero
        /// DISPID_GETPROP_FULLNAME is read as "not yet resolved".
        /// </summary>
        static int DISPID_GETPROP_FULLNAME;
        static int DISPID_SETRPOP_SWITCHTOEX;
        static int DISPID_SETRPOP_DEV_MODE;
        static int DISPID_SETRPOP_SETPARAMETER;
        static int DISPID_SETRPOP_SETTRAY;

        /// <summary>
        /// Returns at once for a null object or once the first id is non-zero, so the name lookups
        /// run only until they have succeeded once per process.
        /// </summary>
        static void Init(DispatchUtility.IDispatch f)
        {
            if (f == null || DISPID_GETPROP_FULLNAME != 0)
                return;
            DispatchUtility.GetDispId(f, ResourceStrings.LookupString(29794), out DISPID_GETPROP_FULLNAME, true);
            DispatchUtility.GetDispId(f, ResourceStrings.LookupString(29784), out DISPID_SETRPOP_SWITCHTOEX, true);
            DispatchUtility.GetDispId(f, ResourceStrings.LookupString(29771), out DISPID_SETRPOP_SETPARAMETER, true);
            DispatchUtility.GetDispId(f, ResourceStrings.LookupString(29805), out DISPID_SETRPOP_DEV_MODE, true);
            DispatchUtility.GetDispId(f, ResourceStrings.LookupString(30115), out DISPID_IPRINTERENUMERATOR_GETTRAYNAMES, true);
            DispatchUtility.GetDispId(f, ResourceStrings.LookupString(30125), out DISPID_SETRPOP_SETTRAY, true);
        }

        DispatchUtility.IDispatch _ptr;
        private string _name;
        internal Printer(DispatchUtility.IDispatch f)
        {
            _ptr = f;
            Init(_ptr);
            // Name is a snapshot taken at construction and is never refreshed, while FullName asks
            // the COM object again on each read.
            Name = FullName;
        }

        public string Name
        {
            get { return _name; }
            private set { _name = value; }
        }
        public string FullName
        {
            get { return DispatchUtility.GetProperty<string>(_ptr, DISPID_GETPROP_FULLNAME); }
        }
        public bool SwitchToEx(string strPrinterName, string strPortName = "", bool directAccess = false, int flags = 0)
        {
            return DispatchUtility.InvokeMember<bool>(_ptr, DISPID_SETRPOP_SWITCHTOEX, strPrinterName, strPortName, directAccess, flags);
        }

        public void SetTray(string trayName)
        {
            DispatchUtility.InvokeMember(_ptr, DISPID_SETRPOP_SETTRAY, trayName);
        }
        public bool SetParameter<T>(PrinterSettings name, T value) where T : struct
        {
            return DispatchUtility.InvokeMember<bool>(_ptr, DISPID_SETRPOP_SETPARAMETER, (int)name, value);
        }
        public bool SetParameter<T>(string name, T value) where T : struct
        {
            return DispatchUtility.InvokeMember<bool>(_ptr, DISPID_SETRPOP_SETPARAMETER, name, value);
        }
        public void SetDevMode(string devMode)
        {
            // Expects two hex characters per byte, so null, empty or odd-length input is ignored
            // without any call being made.
            if (string.IsNullOrEmpty(devMode) || ((devMode.Length % 2) != 0))
                return;
            int len = devMode.Length / 2;
            sbyte[] data = new sbyte[len];
            for (int i = 0; i < len; i++)
            {
                // Each pair is parsed as an unsigned byte and reinterpreted as sbyte; for example
                // "0AFF" gives len 2 and the bytes 10 and -1. A non-hex pair makes byte.Parse
                // throw before anything reaches COM.
                data[i] = (sbyte)byte.Parse(devMode.Substring(i * 2, 2), System.Globalization.NumberStyles.AllowHexSpecifier);
            }

            // Wrapping the array in VariantWrapper makes the interop layer pass it to the COM call
            // by reference as a VARIANT.
            VariantWrapper v = new VariantWrapper(data);
            DispatchUtility.InvokeMember(_ptr, DISPID_SETRPOP_DEV_MODE, v);
        }

        static int DISPID_IPRINTERENUMERATOR_GETTRAYNAMES;


        public object[] GetTrayNames()
        {
            return DispatchUtility.InvokeMember<object[]>(_ptr, DISPID_IPRINTERENUMERATOR_GETTRAYNAMES);
        }

        /// <summary>
        /// Releasing and nulling the pointer keeps a second Dispose call from releasing the
        /// reference twice.
        /// </summary>
        public void Dispose()
        {
            if (_ptr != null)
            {
                DispatchUtility.Release(_ptr);
                _ptr = null;
            }
        }
    }
}
