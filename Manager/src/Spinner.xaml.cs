using System.Windows.Controls;

namespace Manager
{
    /// <summary>
    /// Логика взаимодействия для Spinner.xaml
    /// </summary>
    public partial class Spinner : UserControl
    {
        /// <summary>
        /// The spinner is static lines in eight directions with falling opacity; any motion must
        /// come from outside this control.
        /// </summary>
        public Spinner()
        {
            InitializeComponent();
        }
    }
}
