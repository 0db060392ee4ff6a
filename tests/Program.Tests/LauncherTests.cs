using System;
using System.IO;
using System.Linq;
using System.Collections;
using System.Reflection;
using System.ServiceModel;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using PdfSharp.Pdf;
using PdfSharp.Pdf.Content;
using PdfSharp.Pdf.Content.Objects;
using PdfSharp.Pdf.IO;
using Xunit;

namespace Program.Tests
{
    /// <summary>
    /// The tray launcher (001). Its WPF side (About dialog, save dialog) doesn't load under Mono:
    /// the tests start where its own code goes on without it.
    /// </summary>
    public class LauncherTests
    {
        /// <summary>
        /// ExportToPdfCommand.Execute builds the About text (products, licence details, system
        /// information) and asks for a file, then hands both to CreatePdf.
        /// </summary>
        [Fact]
        public void ExportToPdf_WritesTheAboutTextItWasGiven()
        {
            var separator = new string('-', 95);
            var text = separator + "\r\nLabel Printing Service\r\n\r\nSerial number 0042-17\r\nDays left 12\r\n" +
                       separator + "\r\nWindows edition Test edition\r\n";
            var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".pdf");
            var createPdf = typeof(WcfLauncher.ExportToPdfCommand).GetMethod("CreatePdf", BindingFlags.NonPublic | BindingFlags.Static);
            try
            {
                createPdf.Invoke(null, new object[] { text, file });

                using (var document = PdfReader.Open(file, PdfDocumentOpenMode.Import))
                {
                    Assert.Equal(1, document.PageCount);
                    Assert.Equal(842, document.Pages[0].Height.Point, 0);
                    var shown = ShownText(ContentReader.ReadContent(document.Pages[0]));
                    foreach (var line in text.Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries))
                        Assert.Contains(line, shown);
                }
            }
            finally
            {
                File.Delete(file);
            }
        }

        /// <summary>
        /// The launcher's licence session with the running service (behind the licence checks of
        /// App.OnStartup): connect on the launcher's endpoint, installed products and licence
        /// information from the service, disconnect.
        /// </summary>
        [Fact]
        public void RemoteLicenseInfo_ConnectsReadsTheLicenceAndDisconnects()
        {
            using (var service = new ServiceFixture())
            {
                service.StartInProcess(null, launcherPort: WcfKernelService.KernelServiceHost.LauncherPort);
                var sessions = (IList)service.Host.Service.GetType().GetField("sessions", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(service.Host.Service);

                var remote = new WcfLauncher.RemoteLicenseInfoService();
                Assert.Equal(CommunicationState.Opened, remote.RemoteManagerClient.State);
                Assert.Equal(1, sessions.Count);

                var product = Assert.Single(remote.RemoteManagerClient.GetInstalledProducts());
                Assert.True(product.LicenseInfoFromService);
                Assert.True(product.IsNoLicense);
                var licence = Assert.Single(remote.RemoteManagerClient.UpdateLicenseInfo());
                Assert.Equal(product.KeyMode, licence.KeyMode);

                // Dispose sends Disconnect, then closes the channel once it is answered (a duplex
                // Close blocks under Mono: it runs aside); the service drops the client's session.
                var client = remote.RemoteManagerClient;
                Task.Run(() => remote.Dispose());
                for (int i = 0; i < 100 && client.State == CommunicationState.Opened; i++)
                    Thread.Sleep(100);
                Assert.Equal(CommunicationState.Closing, client.State);
                Assert.Equal(0, sessions.Count);
            }
        }

        /// <summary>
        /// With the service down, LicenseInfoService reads the licence through the local backend
        /// (the refusing stand-in): one product, no licence, demonstration mode, not from the service.
        /// </summary>
        [Fact]
        public void LicenseInfo_WithoutService_ComesFromTheLocalBackendAndGivesNoLicence()
        {
            var service = WcfLauncher.LicenseInfoService.Instance;
            var products = service.GetInstalledProducts(0);

            var product = Assert.Single(products);
            Assert.True(product.IsNoLicense);
            Assert.False(product.LicenseInfoFromService);
            Assert.Equal(KernelModel.PluginInterface.enumLicenseKeyMode.Demo, product.KeyMode);
            Assert.Equal(Dravenex.Product.ProductVersion, product.ProductVersion);
            Assert.Same(product, service.GetLastLicenseInfo());
            service.RemoveTkDongle();
        }

        private static string ShownText(CSequence content)
        {
            var shown = new StringBuilder();
            foreach (var item in content)
            {
                if (item is COperator op && (op.OpCode.Name == "Tj" || op.OpCode.Name == "TJ"))
                    shown.AppendLine(ShownText(op.Operands));
                else if (item is CString s)
                    shown.Append(s.Value);
                else if (item is CArray array)
                    shown.Append(ShownText(array));
            }
            return shown.ToString();
        }
    }
}
