/*
 * Plugin states around a print job; Idle is an alias of NotActive.
 */
namespace SyvaTor
{
    public enum SyvaTorPluginState
    {
        NotActive = 0,
        BeforePrinting = 1,
        Printing = 2,
        AfterPrinting = 3,
        FreePrintEngine = 4,
        Detaching = 5,
        Idle = NotActive,
    }
}
