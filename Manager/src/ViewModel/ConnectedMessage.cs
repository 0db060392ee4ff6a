/*
 * Carries one boolean result, set only through the constructor.
 */
namespace Manager.ViewModel {
    internal class ConnectedMessage {
        public bool Result { get; private set; }

        public ConnectedMessage(bool result) {
            Result = result;
        }
    }
}
