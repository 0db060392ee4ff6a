/*
 * Calls members of COM IDispatch objects by dispatch id or by name, with method, property-get and
 * property-put extension helpers that all end in one private Invoke. Name-based helpers first
 * resolve the id through GetDispId, which throws on failure, then forward to Invoke with the
 * matching InvokeFlags value. Invoke takes one of two paths: a non-COM target receives the
 * argument array through a GCHandle, while a COM target gets the arguments copied into native
 * VARIANT slots that are cleared and freed after the call. Every HRESULT returned by
 * IDispatch.Invoke passes through CheckError, which turns any non-zero code into a Win32Exception.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using SyvaTor.Properties;

namespace SyvaTor.QuaneTra
{
    public static class DispatchUtility
    {
        /// <summary>
        /// HRESULT values compared in CheckError; unchecked lets values with the high bit set fit
        /// in a signed int.
        /// </summary>
        private const int S_OK = 0;
        private const int E_OUTOFMEMORY = unchecked((int)0x8007000E);
        private const int DISP_E_UNKNOWNNAME = unchecked((int)0x80020006);
        private const int DISP_E_UNKNOWNLCID = unchecked((int)0x8002000C);
        private const int DISP_E_BADPARAMCOUNT = unchecked((int)0x8002000E);
        private const int DISP_E_BADVARTYPE = unchecked((int)0x80020008);
        private const int DISP_E_EXCEPTION = unchecked((int)0x80020009);
        private const int DISP_E_MEMBERNOTFOUND = unchecked((int)0x80020003);
        private const int DISP_E_NONAMEDARGS = unchecked((int)0x80020007);
        private const int DISP_E_OVERFLOW = unchecked((int)0x8002000A);
        private const int DISP_E_PARAMNOTFOUND = unchecked((int)0x80020004);
        private const int DISP_E_TYPEMISMATCH = unchecked((int)0x80020005);
        private const int DISP_E_UNKNOWNINTERFACE = unchecked((int)0x80020001);
        private const int DISP_E_PARAMNOTOPTIONAL = unchecked((int)0x8002000F);
        private const int RPC_E_WRONG_THREAD = unchecked((int)0x8001010E);

        private const int DISPID_UNKNOWN = -1;
        private const int DISPID_VALUE = 0;
        private const int DISPID_PROPERTYPUT = -3;
        private const int DISPID_NEWENUM = -4;
        private const int DISPID_EVALUATE = -5;
        private const int DISPID_CONSTRUCTOR = -6;
        private const int DISPID_DESTRUCTOR = -7;
        private const int DISPID_COLLECT = -8;

        /// <summary>
        /// Exception texts paired with the HRESULTs of the same name in CheckError.
        /// </summary>
        private const string BadParamCountMessage = "The number of elements provided to DISPPARAMS is different from the number of arguments accepted by the method or property.";
        private const string BadVarTypeMessage = "One of the arguments in DISPPARAMS is not a valid variant type.";
        private const string MemberNotFoundMessage = "The requested member does not exist.";
        private const string NoNamedArgsMessage = "This implementation of IDispatch does not support named arguments.";
        private const string OverflowMessage = "One of the arguments in DISPPARAMS could not be coerced to the specified type.";
        private const string ParamNotFoundMessage = "One of the parameter IDs does not correspond to a parameter on the method.";
        private const string TypeMismatchMessage = "One or more of the arguments could not be coerced.";
        private const string UnknownInterfaceMessage = "The interface identifier passed in riid is not IID_NULL.";
        private const string UnknownLcidMessage = "The member being invoked interprets string arguments according to the LCID, and the LCID is not recognized.";
        private const string ParamNotOptionalMessage = "A required parameter was omitted.";
        private const string WrongThreadMessage = "Wrong thread model, you are probably running COM object from another thread (STAThreadApartment).";
        private const string UnknownWin32ErrorMessage = "Unknown Win32 error code.";

        private const int LOCALE_SYSTEM_DEFAULT = 2048;
        private const int SizeOfVariant = 16;

        [DllImport("oleaut32.dll", EntryPoint = "VariantInit", SetLastError = true,
            CallingConvention = CallingConvention.StdCall)]
        private static extern void VariantInit(IntPtr variant);

        /// <summary>
        /// Used only in Invoke's cleanup, on each native argument slot; its HRESULT is ignored.
        /// </summary>
        [DllImport("oleaut32.dll", EntryPoint = "VariantClear", SetLastError = true,
            CallingConvention = CallingConvention.StdCall)]
        private static extern int VariantClear(IntPtr variant);

        /// <summary>
        /// Releases a COM object's runtime wrapper; a managed dispatch object, or a null one (a list
        /// the engine didn't give), has none to release.
        /// </summary>
        public static int Release(object o)
        {
            return o != null && Marshal.IsComObject(o) ? Marshal.ReleaseComObject(o) : 0;
        }

        // Helpers:
        public static void InvokeMember(this IDispatch source, int dispId, params object[] args)
        {
            // The result is read as object and discarded, so no cast to a caller type can fail
            // here.
            source.InvokeMember<object>(dispId, args);
        }

        public static void InvokeMember(this IDispatch source, string name, params object[] args)
        {
            // GetDispId throws ArgumentException for an unresolved name, so the invoke below only
            // runs with an id the target reported.
            CheckForNull<string>(name, "name");
            int dispId;

            source.GetDispId(name, out dispId, true);
            source.InvokeMember<object>(dispId, args);
        }

        public static T InvokeMember<T>(this IDispatch source, string name, params object[] args)
        {
            CheckForNull<string>(name, "name");

            int dispId;
            source.GetDispId(name, out dispId, true);

            return source.InvokeMember<T>(dispId, args);
        }

        public static T GetProperty<T>(this IDispatch source, int dispId, params object[] args)
        {
            // The cast unboxes or converts by reference only: a boxed int result cannot be read as
            // long, and a null result fails for a value-type T.
            return (T)Invoke(source, InvokeFlags.DISPATCH_PROPERTYGET,
                dispId, args);
        }

        public static T GetProperty<T>(this IDispatch source, string name, params object[] args)
        {
            CheckForNull<string>(name, "name");

            int dispId;
            source.GetDispId(name, out dispId, true);

            return (T)Invoke(source, InvokeFlags.DISPATCH_PROPERTYGET,
                dispId, args);
        }

        /// <summary>
        /// The new value goes last in args; on the COM path Invoke reverses the order, so it
        /// becomes rgvarg[0], the slot the named DISPID_PROPERTYPUT argument refers to.
        /// </summary>
        public static void SetProperty(this IDispatch source, int dispId, params object[] args)
        {
            Invoke(source, InvokeFlags.DISPATCH_PROPERTYPUT,
                dispId, args);
        }

        public static void SetProperty(this IDispatch source, string name, params object[] args)
        {
            CheckForNull<string>(name, "name");

            int dispId;
            source.GetDispId(name, out dispId, true);

            Invoke(source, InvokeFlags.DISPATCH_PROPERTYPUT,
                dispId, args);
        }

        public static T InvokeMember<T>(this IDispatch source, int dispId, params object[] args)
        {
            return (T)Invoke(source, InvokeFlags.DISPATCH_METHOD,
                dispId, args);
        }

        private static object Invoke(IDispatch target, InvokeFlags option, int dispId,
            params object[] args)
        {
            // A managed dispatch object (the engine's stand-in where COM is not at hand) takes the
            // arguments as they are: rgvarg carries a handle to the array, in the caller's order.
            if (!Marshal.IsComObject(target))
            {
                // A null args becomes an empty array; the handle keeps the array alive and is
                // passed as an opaque value, not as the address of VARIANTs.
                GCHandle handle = GCHandle.Alloc(args ?? new object[0]);
                try
                {
                    // No named arguments are set on this path, even for a property put, and cArgs
                    // is 0 when args is null.
                    var managedParams = new System.Runtime.InteropServices.ComTypes.DISPPARAMS { rgvarg = GCHandle.ToIntPtr(handle), cArgs = (args ?? new object[0]).Length };
                    var managedExcepInfo = new System.Runtime.InteropServices.ComTypes.EXCEPINFO();
                    Guid managedGuid = Guid.Empty;
                    object managedResult;
                    uint managedArgError;
                    // Uses the same LCID and error mapping as the COM path below.
                    CheckError(target.Invoke(dispId, ref managedGuid, 0x0800, (ushort)option, ref managedParams, out managedResult, ref managedExcepInfo, out managedArgError), ref managedExcepInfo, managedArgError);
                    return managedResult;
                }
                finally
                {
                    // Freed in finally so a Win32Exception from CheckError does not leak the
                    // handle.
                    handle.Free();
                }
            }

            // Every CoTaskMem block allocated below; all are freed in the finally block after the
            // call, whether or not the call throws.
            List<IntPtr> memListToFree = new List<IntPtr>();

            // Argument slots that received a VARIANT and must be cleared before their memory is
            // freed.
            List<IntPtr> variantsToClear = new List<IntPtr>();

            System.Runtime.InteropServices.ComTypes.DISPPARAMS dispParams =
                new System.Runtime.InteropServices.ComTypes.DISPPARAMS();

            if (option == InvokeFlags.DISPATCH_PROPERTYPUT)
            {
                // A property put needs at least the new value.
                if ((args == null) || (args.Length < 1))
                    throw new ArgumentException(
                        Resources.msg334_2);

                // Holds the single named-argument id, -3 (DISPID_PROPERTYPUT), which marks
                // rgvarg[0] as the value being assigned, as IDispatch requires for property puts.
                IntPtr namedArgsMemPtr = Marshal.AllocCoTaskMem(8);
                memListToFree.Add(namedArgsMemPtr);
                Marshal.WriteInt64(namedArgsMemPtr, /*DISPID_PROPERTYPUT*/-3);

                dispParams.rgdispidNamedArgs = namedArgsMemPtr;

                dispParams.cNamedArgs = 1;
            }

            // With no arguments rgvarg stays zero and cArgs stays 0; a property put never reaches
            // here empty, having thrown above.
            if ((args != null) && (args.Length != 0))
            {
                // One native VARIANT-sized slot per argument (16 bytes in 32-bit, 24 in 64-bit),
                // with slot i at offset variantSize * i.
                int variantSize = Marshal.SizeOf(typeof(tagVariant));
                // One block for all slots; for example three arguments in a 64-bit process take 3
                // × 24 = 72 bytes.
                IntPtr variantsMemPtr = Marshal.AllocCoTaskMem(variantSize * args.Length);
                memListToFree.Add(variantsMemPtr);

                int i = 0;

                for (i = 0; i < args.Length; i++)
                {
                    IntPtr variantMemPtr = IntPtr.Add(variantsMemPtr, variantSize * i);
                    // IDispatch expects arguments in reverse order, so args {a, b, c} fill slot 0
                    // with c, slot 1 with b and slot 2 with a.
                    object argument = args[args.Length - 1 - i];

                    // A VariantWrapper argument is stored indirectly: the slot gets a tag and a
                    // pointer to a separate VARIANT-sized block holding the wrapped object, and that
                    // block is freed with the others.
                    if (argument is VariantWrapper)
                    {
                        var wrapper = (VariantWrapper)argument;

                        tagVariant variant = new tagVariant();

                        variant.vt = 16396;
                        variant.pData = Marshal.AllocCoTaskMem(variantSize);
                        memListToFree.Add(variant.pData);

                        Marshal.GetNativeVariantForObject(wrapper.WrappedObject,
                            variant.pData);

                        // fDeleteOld is false because the slot is fresh, uninitialised memory with
                        // no old contents to release.
                        Marshal.StructureToPtr(variant, variantMemPtr, false);
                    }
                    else
                    {
                        // The VARIANT type follows the argument's runtime type; a string, for
                        // example, becomes a BSTR owned by the slot, which VariantClear later
                        // frees.
                        Marshal.GetNativeVariantForObject(argument, variantMemPtr);
                    }

                    variantsToClear.Add(variantMemPtr);
                }

                dispParams.cArgs = args.Length;
                dispParams.rgvarg = variantsMemPtr;
            }

            try
            {
                Guid nullGuid = Guid.Empty;

                System.Runtime.InteropServices.ComTypes.EXCEPINFO excepInfo =
                    new System.Runtime.InteropServices.ComTypes.EXCEPINFO();
                object result;
                uint argError;

                // PreserveSig makes the call return the HRESULT instead of throwing, leaving all
                // error mapping to CheckError; the LCID is the system default locale.
                int retVal = target.Invoke(dispId, ref nullGuid, /*LOCALE_SYSTEM_DEFAULT*/ 0x0800,
                    (ushort)option, ref dispParams, out result, ref excepInfo, out argError);
                // Throws for any non-zero HRESULT, so result is returned only after S_OK.
                CheckError(retVal, ref excepInfo, argError);

                return result;
            }
            finally
            {
                // Clearing comes before freeing: VariantClear releases what a slot owns, such as a
                // BSTR or an interface reference, and must read the slot while its memory is still
                // allocated.
                foreach (IntPtr variantPtr in variantsToClear)
                    /*HRESULT VariantClear(VARIANTARG* pvarg);*/ VariantClear(variantPtr);

                foreach (IntPtr ptr in memListToFree)
                    Marshal.FreeCoTaskMem(ptr);
            }
        }

        /// <summary>
        /// Values are IDispatch wFlags bits; Invoke casts them to ushort for the wFlags parameter.
        /// </summary>
        public enum InvokeFlags : ushort
        {
            DISPATCH_METHOD = 1,
            DISPATCH_PROPERTYGET = 2,
            DISPATCH_PROPERTYPUT = 4
        }

        /// <summary>
        /// Used only to name GetDispId failures in its message; any HRESULT not listed maps to
        /// Unknown in CastToErrorCode.
        /// </summary>
        public enum CommonErrors
        {
            Ok = 0x0,

            UnknownName = DISP_E_UNKNOWNNAME,

            Unknown = unchecked((int)0x800300FD)
        }

        /// <summary>
        /// Returns true when the target resolves the name; any other HRESULT ends in an
        /// ArgumentException whose message is built from resource strings and the name.
        /// </summary>
        public static bool GetDispId(this IDispatch source, string name, out int dispId,
            bool throwIfNotFound = true)
        {
            CheckForNull<string>(name, "name");

            Guid nullGuid = Guid.Empty;

            // Asks for one name (nameCount 1) with IID_NULL and the system default locale, so
            // dispId receives one id.
            int result = source.GetDispId(ref nullGuid, ref name, 1,
                    /*LOCALE_SYSTEM_DEFAULT*/ 0x0800, out dispId);

            if (result == /*S_OK*/ 0)
                return true;

            string msg = Resources.msg331 + name + Resources.msg332;

            var errorCode = CastToErrorCode(result);

            // DISP_E_UNKNOWNNAME, for example, appends the enum name UnknownName; a code outside
            // CommonErrors adds nothing. Ok cannot reach here, since S_OK returned above.
            if (errorCode != CommonErrors.Unknown)
                msg += Resources.msg333 + errorCode + "'.";

            throw new ArgumentException(msg);
        }

        private static CommonErrors CastToErrorCode(int result)
        {
            // Enum.IsDefined matches the int against the declared members' values, so only the
            // listed HRESULTs keep their names.
            return (Enum.IsDefined(typeof(CommonErrors), result)) ?
                (CommonErrors)result : CommonErrors.Unknown;
        }

        /// <summary>
        /// The class constraint limits the check to reference types, where comparison to null is
        /// meaningful.
        /// </summary>
        private static void CheckForNull<T>(T obj, string name) where T : class
        {
            if (obj != null)
                return;

            throw new ArgumentNullException(name);
        }

        /// <summary>
        /// Turns an IDispatch HRESULT into a Win32Exception whose message names the failure; S_OK
        /// returns quietly.
        /// </summary>
        private static void CheckError(int hr, ref System.Runtime.InteropServices.ComTypes.EXCEPINFO excepInfo, uint argErr)
        {
            if (hr == RPC_E_WRONG_THREAD)
                throw new Win32Exception(hr, WrongThreadMessage);

            switch (hr)
            {
                case S_OK:
                    return;

                case DISP_E_BADPARAMCOUNT:
                    throw new Win32Exception(hr, BadParamCountMessage);

                case DISP_E_BADVARTYPE:
                    throw new Win32Exception(hr, BadVarTypeMessage);

                // The callee reports its own failure through EXCEPINFO, so its scode and
                // description are used instead of hr.
                case DISP_E_EXCEPTION:
                    throw new Win32Exception(excepInfo.scode, excepInfo.bstrDescription);

                case DISP_E_MEMBERNOTFOUND:
                    throw new Win32Exception(hr, MemberNotFoundMessage);

                case DISP_E_NONAMEDARGS:
                    throw new Win32Exception(hr, NoNamedArgsMessage);

                case DISP_E_OVERFLOW:
                    throw new Win32Exception(hr, OverflowMessage);

                case DISP_E_PARAMNOTFOUND:
                    // argErr indexes rgvarg, which on the COM path is reversed: with three
                    // arguments, argErr 0 names the last element of the caller's args.
                    throw new Win32Exception(hr, string.Format("{0} Argument: {1}", ParamNotFoundMessage, argErr));

                case DISP_E_TYPEMISMATCH:
                    throw new Win32Exception(hr, string.Format("{0} Argument: {1}", TypeMismatchMessage, argErr));

                case DISP_E_UNKNOWNINTERFACE:
                    throw new Win32Exception(hr, UnknownInterfaceMessage);

                case DISP_E_UNKNOWNLCID:
                    throw new Win32Exception(hr, UnknownLcidMessage);

                case DISP_E_PARAMNOTOPTIONAL:
                    throw new Win32Exception(hr, ParamNotOptionalMessage);

                default:
                    // Win32Exception(int) looks up the system message text for any other code.
                    throw new Win32Exception(hr);
            }
        }

        /// <summary>
        /// Mirrors the native VARIANT layout: a 16-bit type tag, three reserved words, then two
        /// pointer-sized fields; Invoke uses its size as the slot stride.
        /// </summary>
        [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential)]
        public struct tagVariant
        {
            public UInt16 vt;
            public UInt16 wReserved1;
            public UInt16 wReserved2;
            public UInt16 wReserved3;

            public IntPtr pData;
            public IntPtr UnusedData;
        }

        /// <summary>
        /// Declared as IUnknown-based with IDispatch's four methods listed in order, so the vtable
        /// slots line up with the native interface.
        /// </summary>
        [ComImport]
        [Guid("00020400-0000-0000-C000-000000000046")]
        [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
        public interface IDispatch
        {
            [MethodImpl(MethodImplOptions.PreserveSig)]
            int GetTypeInfoCount(out int typeInfoCount);

            [MethodImpl(MethodImplOptions.PreserveSig)]
            void GetTypeInfo(int typeInfoIndex, int lcid,
                [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.TypeToTypeInfoMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
                out Type typeInfo);

            /// <summary>
            /// Returns an HRESULT; GetDispId above treats anything but 0 as failure.
            /// </summary>
            [MethodImpl(MethodImplOptions.PreserveSig)]
            int GetDispId(ref Guid riid, ref string name, int nameCount, int lcid,
                out int dispId);

            [MethodImpl(MethodImplOptions.PreserveSig)]
            int Invoke(int dispIdMember, ref Guid riid, uint lcid, ushort wFlags,
                ref System.Runtime.InteropServices.ComTypes.DISPPARAMS pDispParams, out object pVarResult,
                    ref System.Runtime.InteropServices.ComTypes.EXCEPINFO pExcepInfo, out uint pArgErr);
        }
    }
}
