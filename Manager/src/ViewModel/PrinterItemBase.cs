/*
 * Base for the nodes of the printer tree, both families and models. It holds a fixed name and
 * three bindable flags: expanded, selected and matches pattern. Each flag raises change
 * notification only when its value actually changes. New nodes start collapsed and matching.
 */
using System;

namespace Manager.ViewModel
{
    public abstract class PrinterItemBase : GalaSoft.MvvmLight.ViewModelBase
    {
        private bool _isExpanded;
        private bool _isSelected;
        private bool _matchPattern;

        public PrinterItemBase(string name)
        {
            Name = name;
            IsExpanded = false;
            MatchesPattern = true;
        }

        public string Name { get; private set; }
        public bool IsExpanded
        {
            get { return _isExpanded; }
            set
            {
                if (_isExpanded == value) return;
                _isExpanded = value; 
                RaisePropertyChanged("IsExpanded");
            }
        }
        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                if (_isSelected == value) return;
                _isSelected = value; 
                RaisePropertyChanged("IsSelected");
            }
        }
        public bool MatchesPattern
        {
            get { return _matchPattern; }
            set
            {
                if (_matchPattern == value) return;
                _matchPattern = value; 
                RaisePropertyChanged("MatchesPattern");
            }
        }
        public override string ToString()
        {
            // Renders as, for example, "True Alpha(PrintersFamilyViewModel)": the match flag, the
            // name and the runtime type name.
            return String.Format("{0} {1}({2})", MatchesPattern, Name, GetType().Name);
        }
    }
}
