/*
 * Leaf node for one printer model; it keeps its family as parent and takes the MainViewModel from
 * it.
 */
namespace Manager.ViewModel
{
    public class PrinterItemViewModel : PrinterItemBase
    {
        public PrinterItemViewModel(PrintersFamilyViewModel parent, string name)
            : base(name)
        {
            Parent = parent;
            Owner = parent.Owner;
        }

        public MainViewModel Owner { get; private set; }
        public PrintersFamilyViewModel Parent { get; private set; }
    }
}
