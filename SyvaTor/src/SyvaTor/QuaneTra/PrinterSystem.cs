/*
 * Wraps a COM printer-management object reached through IDispatch. It uses dispatch ids that the
 * static Init resolves once per process from the first non-null object. Simple operations pass
 * their arguments straight through DispatchUtility. Collection queries get back a child IDispatch
 * collection and copy it into a string array with ConvertToStringArray. They then release the
 * child, so no COM reference outlives the call. Dispose releases the main object.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using PluginInterface;

namespace SyvaTor.QuaneTra
{
    public class PrinterSystem: IDisposable
    {
        /// <summary>
        /// These ids are static and shared by every instance; a zero DISPID_PRINTERS means the
        /// lookups in Init have not run yet.
        /// </summary>
        static int DISPID_ADD;
        static int DISPID_FAMILIES;
        static int DISPID_MODELS;
        static int DISPID_PORTS;
        static int DISPID_PRINTERS;
        static int DISPID_REMOVE;
        static int DISPID_RENAME;

        static int DISPID_GETPROCDEFAULTPRINTER;
        static int DISPID_SETPROCDEFAULTPRINTER;

        static int DISPID_GETPORTS;
        static int DISPID_SETPORTS;

        static int DISPID_GETFLUSHCACHE;
        static int DISPID_CHANGEPORT;
        static void Init(DispatchUtility.IDispatch f)
        {
            // Skips the work for a null object or once the first id has been resolved, so later
            // instances reuse the cached ids.
            if (f == null || DISPID_PRINTERS != 0)
                return;
            DispatchUtility.GetDispId(f, ResourceStrings.LookupString(30187), out DISPID_PRINTERS, true);
            DispatchUtility.GetDispId(f, ResourceStrings.LookupString(30314), out DISPID_FAMILIES, true);
            DispatchUtility.GetDispId(f, ResourceStrings.LookupString(29991), out DISPID_MODELS, true);
            DispatchUtility.GetDispId(f, ResourceStrings.LookupString(30323), out DISPID_PORTS, true);
            DispatchUtility.GetDispId(f, ResourceStrings.LookupString(30233), out DISPID_ADD, true);
            DispatchUtility.GetDispId(f, ResourceStrings.LookupString(30043), out DISPID_REMOVE, true);
            DispatchUtility.GetDispId(f, ResourceStrings.LookupString(30149), out DISPID_CHANGEPORT, true);
            DispatchUtility.GetDispId(f, ResourceStrings.LookupString(30329), out DISPID_RENAME, true);
            DispatchUtility.GetDispId(f, ResourceStrings.LookupString(30348), out DISPID_GETPORTS, true);
            DispatchUtility.GetDispId(f, ResourceStrings.LookupString(29957), out DISPID_SETPORTS, true);
            DispatchUtility.GetDispId(f, ResourceStrings.LookupString(30075), out DISPID_GETFLUSHCACHE, true);
            DispatchUtility.GetDispId(f, ResourceStrings.LookupString(30391), out DISPID_GETPROCDEFAULTPRINTER, true);
            DispatchUtility.GetDispId(f, ResourceStrings.LookupString(30272), out DISPID_SETPROCDEFAULTPRINTER, true);
        }

        DispatchUtility.IDispatch _ptr;
        internal PrinterSystem(DispatchUtility.IDispatch f)
        {
            _ptr = f;
            Init(_ptr);
        }

        public string DefaultPrinter
        {
            get
            {
                // A null result from the COM property is turned into an empty string, so callers
                // never get null from this property.
                string retval = DispatchUtility.GetProperty<string>(_ptr, DISPID_GETPROCDEFAULTPRINTER);
                if (retval == null)
                    retval = string.Empty;
                return retval;
            }
        }

        public bool TrySetDefaultPrinter(string printerName)
        {
            return DispatchUtility.InvokeMember<bool>(_ptr, DISPID_SETPROCDEFAULTPRINTER, printerName);
        }

        public string[] Printers(KindOfPrinters kindOf)
        {
            // The enum is passed as its integer value, which is the argument form the COM member
            // is called with here.
            DispatchUtility.IDispatch printers = DispatchUtility.InvokeMember<DispatchUtility.IDispatch>(_ptr, DISPID_PRINTERS, (int)kindOf);
            TraceManager.Instance.WriteInfo(ResourceStrings.LookupString(30644), TracingLevel.Info, ResourceStrings.LookupString(30694), ResourceStrings.LookupString(30684));
            string[] retval = ConvertToStringArray(printers);
            // The collection is released only after its items have been copied, because the
            // returned strings do not depend on the COM object.
            DispatchUtility.Release(printers);
            return retval;
        }
        public string[] Families()
        {
            DispatchUtility.IDispatch families = DispatchUtility.InvokeMember<DispatchUtility.IDispatch>(_ptr, DISPID_FAMILIES);
            string[] retval = ConvertToStringArray(families);
            DispatchUtility.Release(families);
            return retval;
        }
        public string[] Models(string family)
        {
            DispatchUtility.IDispatch models = DispatchUtility.InvokeMember<DispatchUtility.IDispatch>(_ptr, DISPID_MODELS, family);
            string[] retval = ConvertToStringArray(models);
            DispatchUtility.Release(models);
            return retval;
        }
        public string[] Ports()
        {
            DispatchUtility.IDispatch ports = DispatchUtility.InvokeMember<DispatchUtility.IDispatch>(_ptr, DISPID_PORTS);
            string[] retval = ConvertToStringArray(ports);
            DispatchUtility.Release(ports);
            return retval;
        }
        public string[] GetTcpIpPorts()
        {
            DispatchUtility.IDispatch ports = DispatchUtility.InvokeMember<DispatchUtility.IDispatch>(_ptr, DISPID_GETPORTS);
            string[] retval = ConvertToStringArray(ports);
            DispatchUtility.Release(ports);
            return retval;
        }
        public string Add(string printerName, string portName, bool directAccess)
        {
            return DispatchUtility.InvokeMember<string>(_ptr, DISPID_ADD, printerName, portName, directAccess);
        }
        public void Remove(string printerName)
        {
            // Unlike the other members, this call resolves the member by a name looked up at call
            // time rather than by a cached dispatch id.
            DispatchUtility.InvokeMember(_ptr, ResourceStrings.LookupString(30473), printerName);
        }
        public void ChangePort(string printerName, string portName, bool directAccess)
        {
            DispatchUtility.InvokeMember(_ptr, DISPID_CHANGEPORT, printerName, portName, directAccess);
        }
        public void SetTcpIpPorts(string[] ports)
        {
            // Each string is boxed into an object[], and that array is wrapped in a one-element
            // argument array. This way the whole list travels as a single array argument instead
            // of being spread out as separate parameters. A null ports array throws from Select.
            DispatchUtility.InvokeMember(_ptr, DISPID_SETPORTS, new object[] { ports.Select(h => (object)h).ToArray() });
        }
        public void Rename(string oldName, string newName)
        {
            DispatchUtility.InvokeMember(_ptr, DISPID_RENAME, oldName, newName);
        }
        public void ClearPrintersCache()
        {
            DispatchUtility.InvokeMember(_ptr, DISPID_GETFLUSHCACHE);
        }

        /// <summary>
        /// A null collection gives an empty array rather than an exception, so callers can still
        /// iterate the result.
        /// </summary>
        static string[] ConvertToStringArray(DispatchUtility.IDispatch obj)
        {
            if (obj == null)
                return new string[0];
            // The count comes back from the collection as a short and sets the array size before
            // any item is read.
            string[] retval = new string[DispatchUtility.GetProperty<short>(obj, ResourceStrings.LookupString(30568))];
            for (int i = 0; i < retval.Length; i++)
            {
                // The collection is indexed from 1 while the array is indexed from 0. For a count
                // of 3, items 1, 2 and 3 fill slots 0, 1 and 2.
                string item = DispatchUtility.InvokeMember<string>(obj, ResourceStrings.LookupString(30541), i + 1);
                retval[i] = item;
                TraceManager.Instance.WriteInfo(ResourceStrings.LookupString(28840), TracingLevel.Info, ResourceStrings.LookupString(28900), ResourceStrings.LookupString(28915), item);
            }

            return retval;
        }

        /// <summary>
        /// Clearing the pointer after release keeps repeated Dispose calls from releasing the COM
        /// reference again.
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
