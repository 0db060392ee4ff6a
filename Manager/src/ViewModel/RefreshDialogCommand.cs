/*
 * An empty class whose parameterless constructor does nothing.
 */
using WcfLauncher.RemoteManager;

namespace Manager.ViewModel
{
    class RefreshDialogCommand
    {
        public RefreshDialogCommand()
        {

        }
    }
}
