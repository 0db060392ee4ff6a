/*
 * Builds a two-level printer tree from PrinterModel records, grouped by family, and filters it by
 * search text. Initialize groups and sorts the models, then reapplies the current pattern. The
 * SearchPattern setter refilters only when the trimmed text differs ignoring case. Filtering sets
 * MatchesPattern and IsExpanded on the nodes instead of removing them, then asks the parent's
 * AddPrinterCommand to re-check.
 */
using WcfLauncher.RemoteManager;
using PluginInterface;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Manager.ViewModel
{
    public class PrintersPool : GalaSoft.MvvmLight.ViewModelBase
    {
        private string _searchPattern;

        public PrintersPool(SyvaTorViewModel parent)
        {
            Parent = parent;
            Owner = parent.Owner;
            _searchPattern = string.Empty;
            Items = new ObservableCollection<PrintersFamilyViewModel>();
        }

        public MainViewModel Owner { get; private set; }
        public SyvaTorViewModel Parent { get; private set; }
        public string SearchPattern
        {
            get { return _searchPattern; }
            set
            {
                if (_searchPattern == value) return;

                var oldText = _searchPattern;
                // Null is stored as an empty string, so the later Trim calls always have a value.
                _searchPattern = value ?? string.Empty;
                RaisePropertyChanged("SearchPattern");

                var str1 = oldText.Trim();
                var str2 = _searchPattern?.Trim();
                // Going from "abc" to "ABC " still notifies SearchPattern but skips refiltering.
                if (string.Equals(str1, str2, System.StringComparison.InvariantCultureIgnoreCase)) return;

                ProcessSearch(str2);
            }
        }
        public ObservableCollection<PrintersFamilyViewModel> Items { get; private set; }

        public void Initialize(IEnumerable<PrinterModel> models)
        {
            Items.Clear();

            var families = new Dictionary<string, PrintersFamilyViewModel>();
            // Models are sorted by Model first, so each family's items come out in model order.
            foreach (var printerModel in models.OrderBy(item => item.Model))
            {
                PrintersFamilyViewModel family;
                // Families are keyed by the exact family string, so names that differ only in case
                // become separate families.
                if (!families.TryGetValue(printerModel.Family, out family))
                {
                    family = new PrintersFamilyViewModel(this, printerModel.Family);
                    families[printerModel.Family] = family;
                }
                family.Items.Add(new PrinterItemViewModel(family, printerModel.Model));
            }
            // Families are published in order of Name.
            foreach (var family in families.Values.OrderBy(item => item.Name))
            {
                Items.Add(family);
            }
            // Reapplies the existing search so the rebuilt tree reflects it.
            ProcessSearch(SearchPattern.Trim());
        }

        private void ProcessSearch(string value)
        {
            // An empty pattern shows every node and collapses every family.
            if (string.IsNullOrEmpty(value))
            {
                // enable all
                foreach (var family in Items)
                {
                    family.MatchesPattern = true;
                    foreach (var item in family.Items)
                    {
                        item.MatchesPattern = true;
                    }
                    family.IsExpanded = false;
                }
            }
            else // filter printers
            {
                // Lower-casing both sides makes the substring test ignore case.
                value = value.ToLower();
                foreach (var family in Items)
                {
                    var matchesFamily = family.Name.ToLower().Contains(value);
                    // When the family name matches, all its models are shown whatever their own
                    // names are.
                    if (matchesFamily)
                    {
                        // all items in the family allowed
                        foreach (var item in family.Items)
                        {
                            item.MatchesPattern = true;
                        }
                    }
                    else
                    {
                        foreach (var item in family.Items)
                        {
                            item.MatchesPattern = item.Name.ToLower().Contains(value);
                            // With pattern "40", family "Alpha" and models "A40" and "B50", A40
                            // matches and B50 is hidden, so the family matches and opens.
                            matchesFamily |= item.MatchesPattern;
                        }
                    }
                    family.MatchesPattern = matchesFamily;
                    // Matching families expand and non-matching ones collapse.
                    family.IsExpanded = matchesFamily;
                }
            }
            // Runs after every filter pass, including the one from Initialize.
            Parent.AddPrinterCommand.RaiseCanExecuteChanged();
        }
    }
}
