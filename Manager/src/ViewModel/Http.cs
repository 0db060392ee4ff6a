/*
 * Downloads a URL as UTF-8 text and retries with credentials the user re-enters whenever the
 * server answers 401. StartDownload loops only while Downloading is true, so the caller must set
 * it first or nothing is fetched. The login dialog and the error box are posted to the UI
 * dispatcher, and the calling thread blocks on the shared AutoResetEvent until the posted action
 * signals it. Calling StartDownload on the UI thread would therefore deadlock. Results are left in
 * Data and LastError.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Text;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using GalaSoft.MvvmLight.Threading;
using Manager.Controls;
using Manager.Properties;

namespace Manager.ViewModel
{
    internal class Http
    {
        /// <summary>
        /// Hands control back from a posted UI action to the blocked download thread; each Set
        /// releases one WaitOne.
        /// </summary>
        private readonly AutoResetEvent _event = new AutoResetEvent(false);
        private string _lastError;
        private string _url;


        public Http(FenritorWebServiceViewModel owner)
        {
            Owner = owner;
        }

        public string LastError => _lastError;

        public string User { get; set; }
        public string Password { get; set; }
        public string Domain { get; set; }
        public CypherMethod Cypher { get; set; }
        public string Data { get; set; }
        public bool Downloading { get; set; }
        public FenritorWebServiceViewModel Owner { get; }

        public void StartDownload(string uri)
        {
            _lastError = string.Empty;
            _url = uri;
            // Cleared first so that a null Data after return means no download succeeded.
            Data = null;
            // A pass ends with break after success or a bad URL, and repeats only after a
            // WebException that either re-prompts or clears Downloading.
            while (Downloading)
            {
                try
                {
                    // A new client on each pass picks up any credentials changed by the login
                    // dialog.
                    var client = new WebClient();
                    // None sends no credentials, System uses the current Windows logon, and any
                    // other method builds explicit credentials for this URI.
                    if (Cypher != CypherMethod.None)
                    {
                        if (Cypher == CypherMethod.System)
                            client.Credentials = CredentialCache.DefaultCredentials;
                        else
                        {
                            var credentialCache = new CredentialCache();
                            // The enum member name, upper-cased, is passed as the authentication
                            // scheme, except MD5, which is sent as Digest. The credentials apply
                            // only to this exact URI.
                            var scheme = Cypher.ToString().ToUpper();
                            credentialCache.Add(new Uri(_url), scheme == "MD5" ? "Digest" : scheme,
                                new NetworkCredential(User, Password, Domain));
                            client.Credentials = credentialCache;
                        }
                    }

                    var data = client.DownloadData(_url);
                    // The bytes are decoded as UTF-8 whatever charset the server declares.
                    Data = Encoding.UTF8.GetString(data);
                }
                catch (WebException ex)
                {
                    _lastError = ex.Message;

                    // Only an HTTP 401 prompts for login; failures with no HTTP response or any
                    // other status show an error box and end the loop.
                    if (ex.Response is HttpWebResponse response &&
                        response.StatusCode == HttpStatusCode.Unauthorized)
                    {
                        DispatcherHelper.UIDispatcher.BeginInvoke(new Action(() =>
                        {
                            var login = new Identification(Owner) { Owner = Application.Current.MainWindow };
                            // OK copies the new credentials from the owner and the loop retries;
                            // Cancel clears Downloading, so the next loop check exits.
                            if (login.ShowDialog() == true)
                            {
                                User = Owner.User;
                                Password = Owner.Password;
                                Domain = Owner.Domain;
                                Cypher = Owner.LoginMethod;
                            }
                            else
                            {
                                Downloading = false;
                            }

                            _event.Set();
                        }));

                        // Waits for the dialog to close, so the retry sees the updated
                        // credentials.
                        _event.WaitOne();
                    }
                    else
                    {
                        ShowErrorMessage(ex.Message);
                        Downloading = false;
                    }

                    continue;
                }
                catch (Exception ex) when (ex is ArgumentException || ex is UriFormatException)
                {
                    _lastError = ex.Message;
                    Downloading = false;
                }

                break;
            }
        }

        /// <summary>
        /// Shows a modal error box with one OK button on the UI thread, resetting the cursor
        /// override first, and blocks the caller until the box is closed.
        /// </summary>
        private void ShowErrorMessage(string msg)
        {
            DispatcherHelper.UIDispatcher.BeginInvoke(new Action(() =>
            {
                var ex = new MessageBoxExInfo
                {
                    Owner = Application.Current.MainWindow,
                    Text = msg,
                    Title = "Web Service Client",
                    Icon = MessageBoxExIcons.Error
                };
                ex.Buttons = new List<MessageBoxExButton> { new MessageBoxExButton("Y", Resources.OkText, true) };
                Mouse.OverrideCursor = null;
                MessageBoxEx.Show(ex);
                _event.Set();
            }));

            _event.WaitOne();
        }
    }
}
