/*
 * Holds a printer name and a tooltip description; the name can be reassigned later, but the
 * description only through the constructor.
 */
using GalaSoft.MvvmLight;

namespace Manager.ViewModel
{
    public class PrinterSelectedItem : ViewModelBase
    {
        public string Name { get; set; }

        public string TooltipDescription { get; private set; }

        public PrinterSelectedItem(string name, string tooltipDescription)
        {
            this.Name = name;
            this.TooltipDescription = tooltipDescription;
        }
    }
}
