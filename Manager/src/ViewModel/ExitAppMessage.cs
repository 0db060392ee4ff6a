/*
 * Message object carrying one flag, NeedDisconnect, fixed at construction.
 */
namespace Manager.ViewModel
{
    internal class ExitAppMessage
    {
        public bool NeedDisconnect { get; private set; }

        public ExitAppMessage(bool flag)
        {
            NeedDisconnect = flag;
        }
    }
}
