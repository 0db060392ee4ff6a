/*
 * Message type with no data; only its type is sent.
 */
namespace Manager.ViewModel
{
    internal class ExitUserManagerMessage
    {
    }
}
