// Stand-in for the automation objects of the QuaneTra label print engine (a COM server that
// can't be had here): the base that answers IDispatch from the members of the stand-in class.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using DISPPARAMS = System.Runtime.InteropServices.ComTypes.DISPPARAMS;
using EXCEPINFO = System.Runtime.InteropServices.ComTypes.EXCEPINFO;
using SyvaTor.QuaneTra;

namespace QuaneTraEngine
{
    /// <summary>
    /// Answers GetDispId with one id per member name (the same for every object, as the wrappers
    /// keep ids in statics) and Invoke by calling that member with the caller's arguments, which
    /// DispatchUtility hands a managed object as they are. Members the wrappers ask for by a hidden
    /// name (a "#id" token) are answered under the name the call is made for.
    /// </summary>
    public abstract class DispatchObject : DispatchUtility.IDispatch
    {
        private const int DISP_E_UNKNOWNNAME = unchecked((int)0x80020006);
        private const int DISP_E_MEMBERNOTFOUND = unchecked((int)0x80020003);
        private const int DISP_E_EXCEPTION = unchecked((int)0x80020009);

        private static readonly List<string> DispNames = new List<string>();

        private static readonly Dictionary<string, string> HiddenNames = new Dictionary<string, string>
        {
            // Printer
            { "#29794", "FullName" }, { "#29784", "SwitchToEx" }, { "#29771", "SetParameter" },
            { "#29805", "SetDevMode" }, { "#30115", "GetTrayNames" }, { "#30125", "SetTray" },
            // PrinterSystem
            { "#30187", "Printers" }, { "#30314", "Families" }, { "#29991", "Models" }, { "#30323", "Ports" },
            { "#30233", "Add" }, { "#30043", "Remove" }, { "#30473", "Remove" }, { "#30149", "ChangePort" },
            { "#30329", "Rename" }, { "#30348", "GetTcpIpPorts" }, { "#29957", "SetTcpIpPorts" },
            { "#30075", "FlushCache" }, { "#30391", "DefaultPrinter" }, { "#30272", "SetDefaultPrinter" },
            // the name lists the PrinterSystem returns
            { "#30568", "Count" }, { "#30541", "Item" },
        };

        public int GetTypeInfoCount(out int typeInfoCount)
        {
            typeInfoCount = 0;
            return 0;
        }

        public void GetTypeInfo(int typeInfoIndex, int lcid, out Type typeInfo)
        {
            typeInfo = GetType();
        }

        public int GetDispId(ref Guid riid, ref string name, int nameCount, int lcid, out int dispId)
        {
            string member = HiddenNames.TryGetValue(name, out var shown) ? shown : name;
            dispId = -1;
            if (GetType().GetMember(member, BindingFlags.Public | BindingFlags.Instance).Length == 0)
                return DISP_E_UNKNOWNNAME;
            lock (DispNames)
            {
                int index = DispNames.IndexOf(member);
                if (index < 0)
                {
                    DispNames.Add(member);
                    index = DispNames.Count - 1;
                }
                dispId = index + 1;
            }
            return 0;
        }

        public int Invoke(int dispIdMember, ref Guid riid, uint lcid, ushort wFlags, ref DISPPARAMS pDispParams, out object pVarResult, ref EXCEPINFO pExcepInfo, out uint pArgErr)
        {
            pVarResult = null;
            pArgErr = 0;
            string name;
            lock (DispNames)
                name = dispIdMember > 0 && dispIdMember <= DispNames.Count ? DispNames[dispIdMember - 1] : null;
            var args = (object[])GCHandle.FromIntPtr(pDispParams.rgvarg).Target;
            MethodInfo method = name == null ? null : GetType().GetMethod(name, BindingFlags.Public | BindingFlags.Instance);
            PropertyInfo property = name == null || method != null ? null : GetType().GetProperty(name, BindingFlags.Public | BindingFlags.Instance);
            if (method == null && property == null)
                return DISP_E_MEMBERNOTFOUND;
            try
            {
                if (method != null)
                    pVarResult = method.Invoke(this, args);
                // A put, or a method call with a value on a property, sets it (DISPATCH_PROPERTYPUT = 4).
                else if (wFlags == 4 || (wFlags == 1 && args.Length > 0))
                    property.SetValue(this, args[args.Length - 1]);
                else
                    pVarResult = property.GetValue(this);
                return 0;
            }
            catch (TargetInvocationException e)
            {
                pExcepInfo.scode = unchecked((int)0x80004005);
                pExcepInfo.bstrDescription = e.InnerException.Message;
                return DISP_E_EXCEPTION;
            }
        }
    }
}
