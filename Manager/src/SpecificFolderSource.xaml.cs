/*
 * A dialog offering two choices; each command closes it with a true result and sets IsLasFolder to
 * record which one was picked, for the caller to read after ShowDialog.
 */
using System.Windows;
using GalaSoft.MvvmLight.CommandWpf;

namespace Manager
{
    /// <summary>
    /// Логика взаимодействия для SpecificFolderSource.xaml.
    /// </summary>
    public partial class SpecificFolderSource
    {
        public SpecificFolderSource() {
            InitializeComponent();
        }

        private RelayCommand _closeLasCommand;

        public RelayCommand CloseLasCommand {
            get {
                return _closeLasCommand ?? (_closeLasCommand = new RelayCommand(() => {
                    IsLasFolder = true;
                    DialogResult = true;
                    Close();
                }));
            }
        }

        private RelayCommand _closeLocalCommand;

        public RelayCommand CloseLocalCommand {
            get {
                return _closeLocalCommand ?? (_closeLocalCommand = new RelayCommand(() => {
                    IsLasFolder = false;
                    DialogResult = true;
                    Close();
                }));
            }
        }

        /// <summary>
        /// Stays false when neither command ran, for example when the window is closed another way.
        /// </summary>
        public bool IsLasFolder { get; set; }
    }
}
