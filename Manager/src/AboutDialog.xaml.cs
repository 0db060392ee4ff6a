/*
 * Shows an about box bound to a FenritorAboutViewModel and fills its license rich text box from
 * the model. When that box loads and the current product's license info is older with a non-empty
 * deactivations count, it shows a progress text, subscribes to the client's completion event and
 * starts an async license update. The completion handler then swaps in the server's product or a
 * failure text, rebuilds the document and unsubscribes.
 */
using System.Windows;
using System.Windows.Controls;
using Manager.Controls;
using WcfLauncher.RemoteManager;
using Manager.ViewModel;

namespace Manager
{
    public partial class AboutDialog
    {
        public AboutDialog()
        {
            InitializeComponent();
        }

        public AboutDialog(FenritorAboutViewModel model)
            :this()
        {
            DataContext = model;
        }

        private void LicenseTextBoxInfo_Loaded(object sender, RoutedEventArgs e)
        {
            System.Windows.Controls.RichTextBox richTextBox = sender as System.Windows.Controls.RichTextBox;
            FenritorAboutViewModel model = DataContext as FenritorAboutViewModel;
            if (model != null)
            {
                if (!string.IsNullOrEmpty(model.CurrentProduct.DeactivationsCount) && model.CurrentProduct.IsLicenseInfoOlder)
                { // Don't show till the verification on the server side are performed
                    model.CurrentProduct.DeactivationsCount = "Requesting server in progress";
                    // Subscribed before the async call starts so the completion cannot be raised
                    // with no handler attached.
                    model.Owner.Client.UpdateLicenseInfoCompleted += UpdateLicenseInfoCompleted;
                    model.Owner.Client.UpdateLicenseInfoAsync();
                }
                if (richTextBox != null)
                {
                    // Built at once, so while the request runs the document shows the progress
                    // text set above.
                    richTextBox.Document = model.GetLicenseInfoDocument();
                }
            }
        }

        private void UpdateLicenseInfoCompleted(object sender, UpdateLicenseInfoCompletedEventArgs e)
        {
            FenritorAboutViewModel model = DataContext as FenritorAboutViewModel;
            if (e.Error == null && model != null)
            {
                if (e.Result[0].IsUpdateLicenseInfoSuccess)
                { // Got valid response from server
                    model.CurrentProduct = e.Result[0];
                }
                else
                {
                    // On failure the first installed product is shown again, with its
                    // deactivations text replaced by the failure message.
                    model.InstalledProducts[0].DeactivationsCount = "Connection to the server failed";
                    model.CurrentProduct = model.InstalledProducts[0];
                }
                LicenseTextBoxInfo.Document = model.GetLicenseInfoDocument();
            }
            // Removed here because each Loaded run that starts a request adds the handler again;
            // left attached, later completions would run it once per earlier subscription.
            model.Owner.Client.UpdateLicenseInfoCompleted -= UpdateLicenseInfoCompleted;
        }
    }
}
