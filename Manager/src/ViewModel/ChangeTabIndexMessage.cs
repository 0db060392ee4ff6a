/*
 * Carries one tab index, set only through the constructor.
 */
namespace Manager.ViewModel {
    internal class ChangeTabIndexMessage {
        public int Index { get; private set; }

        public ChangeTabIndexMessage(int index) {
            Index = index;
        }
    }
}
