/*
 * Family node holding its model nodes; the owner is copied from the pool, so every node in the
 * tree refers to the same MainViewModel.
 */
using System.Collections.ObjectModel;

namespace Manager.ViewModel
{
    public class PrintersFamilyViewModel : PrinterItemBase
    {
        public PrintersFamilyViewModel(PrintersPool parent, string name)
            : base(name)
        {
            Parent = parent;
            Owner = parent.Owner;
            Items = new ObservableCollection<PrinterItemViewModel>();
        }

        public MainViewModel Owner { get; private set; }
        public PrintersPool Parent { get; private set; }
        public ObservableCollection<PrinterItemViewModel> Items { get; private set; }
    }
}
