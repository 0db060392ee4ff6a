// Stand-in for the COM interop types of ADODB (ADO Connection) and MSDASC (OLE DB service
// components: the "Data Link Properties" dialog), which exist only on Windows. They declare, as
// late-bound COM interfaces, the members that Manager's DbWatchViewModel.EditConnection calls;
// the objects themselves come from the Windows COM classes the Manager creates by CLSID. Where
// COM is missing (here), that creation fails before any of these members is reached.
using System.Runtime.InteropServices;

namespace ADODB
{
    /// <summary>
    /// ADO connection (_Connection, coclass Connection 00000514-...): only its connection string.
    /// </summary>
    [ComImport]
    [Guid("00000550-0000-0010-8000-00AA006D2EA4")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface Connection
    {
        [DispId(0)]
        string ConnectionString { get; set; }
    }
}

namespace MSDASC
{
    /// <summary>
    /// The data-link dialog (IDataSourceLocator, coclass DataLinks 2206CDB2-...): hWnd owns the
    /// dialog; PromptNew returns a new ADO connection or null when cancelled; PromptEdit edits the
    /// connection passed and returns false when cancelled.
    /// </summary>
    [ComImport]
    [Guid("2206CCB2-19C1-11D1-89E0-00C04FD7A829")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    public interface DataLinks
    {
        [DispId(0x60020000)]
        int hWnd { get; set; }

        [DispId(0x60020002)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object PromptNew();

        [DispId(0x60020003)]
        bool PromptEdit([In, Out, MarshalAs(UnmanagedType.IDispatch)] ref object ppADOConnection);
    }
}
