using System.Windows;
using System.Threading;
using System.Windows.Controls;
using System.Windows.Threading;
using Dravenex.Controls;

namespace WcfLauncher
{
    public partial class About
    {
        /// <summary>
        /// Stays null when the parameterless constructor is used; the Loaded handler then leaves
        /// the box unchanged.
        /// </summary>
        private AboutDlgModel m_model;

        /* ------------------------------ ctor -------------------------------- */
        public About()
        {
            this.InitializeComponent();
        }
        public About(AboutDlgModel model)
            : this()
        {
            this.DataContext = model;
            m_model = model;
        }

        private void OnOkBtnClicked(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void LicenseTextBoxInfo_Loaded(object sender, RoutedEventArgs e)
        {
            var richTextBox = sender as System.Windows.Controls.RichTextBox;
            if (m_model == null)
                return;

            // A refresh is queued only when a count is present and the stored information is
            // older.
            if (!string.IsNullOrEmpty(m_model.CurrentProduct.DeactivationsCount))
            {
                if (m_model.CurrentProduct.IsLicenseInfoOlder)
                {
                    // Clearing the count first means a later Loaded event fails the check above
                    // and does not queue a second refresh. The document built below shows the
                    // cleared count until the refresh rebuilds it.
                    m_model.CurrentProduct.DeactivationsCount = "";

                    // Update license information in background.
                    this.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new System.Threading.ThreadStart(UpdateLicenseInfo));
                }
            }

            if (richTextBox != null)
                richTextBox.Document = m_model.GetLicenseInfoDocument();
        }

        /// <summary>
        /// Static, so one lock is shared by every About window.
        /// </summary>
        private static readonly object ThreadLocker = new object();

        private void UpdateLicenseInfo()
        {
            lock (ThreadLocker)
            {
                if (m_model != null)
                {
                    // The model must be refreshed before the document is rebuilt, or the old
                    // figures are shown again.
                    m_model.UpdateLicenseDetailes();

                    // 20.1.0 l_nat_hr license is not updated until we open placeAndPrint UI,
                    // if we are using more than 1 PC, after the first time we open placeAndPrint UI.
                    // In order to correct this we are updating the license information by calling the RemoteManager again.
                    // This can't be done in 20.1 CU, since it not supported in CU version
                    // (we can be wrong by 1 PC - but this is not harmful).
                    LicenseTextBoxInfo.Document = m_model.GetLicenseInfoDocument();
                }
            }
        }
    }
}
