/*
 * Properties dialog over a PropertiesViewModel that calls the model's Exit whenever the window
 * closes and moves keyboard focus to a fitting control as tabs change. Loading the window, and
 * selecting the first tab, re-validate the main properties. Focus then goes to the map box if it
 * is invalid, or to the name box otherwise; tabs 1 to 4 focus their own lists. Checkbox clicks
 * inside the lists select the row that holds the clicked checkbox.
 */
using GalaSoft.MvvmLight.CommandWpf;
using Manager.Controls;
using Manager.ViewModel;
using System.Windows;
using System.Windows.Controls;

namespace Manager
{
    /// <summary>
    /// Interaction logic for PropertiesDialog.xaml
    /// </summary>
    public partial class PropertiesDialog 
    {
        private RelayCommand _closeCommand;
        /// <summary>
        /// -1 matches no tab, so the first selection change is always handled.
        /// </summary>
        private int _lastSelectedTabIndex = -1;

        public PropertiesDialog() 
        {
            InitializeComponent();
        }

        public PropertiesDialog(PropertiesViewModel model) : this()
        {
            DataContext = model;

            // Runs on every close, whether accepted or not, so Exit is called in both cases.
            Closing += (s, e) =>
            {
                PropertiesViewModel model_ = DataContext as PropertiesViewModel;
                model_?.Exit();
            };
        }

        public RelayCommand CloseCommand
        {
            get
            {
                return _closeCommand ?? (_closeCommand = new RelayCommand(
                    () =>
                    {
                        DialogResult = true;
                        Close();
                    }));
            }
        }

        private void WindowLoaded(object sender, RoutedEventArgs e)
        {
            RevalidateMap();
        }

        private void RevalidateMap()
        {
            (DataContext as PropertiesViewModel)?.RevalidateMainProperties();

            if (!mapTextBox.IsValid())
            {
                mapTextBox.Focus();
            }
            else
            {
                sentName.Focus();
            }
        }
        private void tabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectionChanged also bubbles up from the lists inside the tabs. When the tab index
            // has not changed, the event came from such an inner selector and is ignored.
            if (_lastSelectedTabIndex == tabControl.SelectedIndex)
            {
                return;
            }

            _lastSelectedTabIndex = tabControl.SelectedIndex;
            switch (tabControl.SelectedIndex)
            {
                case 0:
                    RevalidateMap();
                    break;

                case 1:
                    IList.Focus();
                    break;

                case 2:
                    PList.Focus();
                    break;

                case 3:
                    OList.Focus();
                    break;

                case 4:
                    RList.Focus();
                    break;
            }
        }

        private void CheckBoxPL_Click(object sender, RoutedEventArgs e)
        {
            object selectedItem = (sender as CheckBox)?.DataContext;

            // Clearing first makes the reassignment a real change even when the row is already
            // selected, so selection handling on PList runs again.
            if (PList.SelectedItem == selectedItem)
                PList.SelectedItem = null;

            PList.SelectedItem = selectedItem;
        }

        private void CheckBoxRL_Click(object sender, RoutedEventArgs e)
        {
            object selectedItem = (sender as CheckBox)?.DataContext;
            RList.SelectedItem = selectedItem;
        }

        private void CheckBoxOL_Click(object sender, RoutedEventArgs e)
        {
            object selectedItem = (sender as CheckBox)?.DataContext;
            OList.SelectedItem = selectedItem;
        }

    }
}
