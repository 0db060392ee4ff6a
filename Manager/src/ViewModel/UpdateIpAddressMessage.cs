/*
 * Empty message class carrying no data; only its type conveys meaning.
 */
namespace Manager.ViewModel
{
    internal class UpdateIpAddressMessage
    {
        public UpdateIpAddressMessage()
        {
        }
    }
}
