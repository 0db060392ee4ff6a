/*
 * Holds a network adapter as an address and a description, parsed from and formatted back to the
 * text "(address) description".
 */
using GalaSoft.MvvmLight;

namespace Manager.ViewModel {
    public class AdapterItem {
        #region Properties

        public string Address { get; private set; }

        public string Description { get; private set; }

        #endregion  Properties

        public AdapterItem(string item) {
            //“(xxx.xxx.xxx.xxx) Name of adapter”
            if(!string.IsNullOrEmpty(item)) {
                var i = item.IndexOf(") ", System.StringComparison.Ordinal);
                Description = item.Substring(i + 2);
                Address = item.Substring(1, i - 1);
            }
        }

        public AdapterItem(string address, string description) {
            Address = address;
            Description = description;
        }

        public override string ToString() {
            return $"({Address}) {Description}";
        }
    }
}
