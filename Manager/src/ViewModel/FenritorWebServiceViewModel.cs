/*
 * Keeps a list of aliases for web-service methods and their parameters, and lets the user try out
 * calls on those methods. The constructor asks Owner.Client for stored settings. When they arrive,
 * ReadServices parses the XML into the Methods.methods and Methods.webServices tables and into
 * AllMethods. Adding or modifying downloads a service description from Uri through Http on a
 * BackgroundWorker, and OnRunWorkerCompleted loads it into _serviceWeb and fills Grid and
 * TestMethodes. Accepting the ServiceForm dialog runs UpdateMethods, which copies the Grid aliases
 * back into the tables, and SaveServices turns the tables back into XML. Exit detaches the
 * settings handler attached in the constructor.
 */
#region namespace

using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Media;
using WcfLauncher.RemoteManager;
using Manager.Security;

#endregion

namespace Manager.ViewModel
{
    #region using

    using System;
    using System.ComponentModel;
    using System.Data;
    using System.IO;
    using System.IO.Compression;
    using System.Linq;
    using System.Text;
    using System.Windows.Controls;
    using System.Windows.Documents;
    using System.Windows.Input;
    using System.Xml;
    
    using GalaSoft.MvvmLight;
    using GalaSoft.MvvmLight.CommandWpf;
    using GalaSoft.MvvmLight.Messaging;
    using GalaSoft.MvvmLight.Threading;
    using Manager.Controls;
    using Manager.Properties;

    #endregion

    public class FenritorWebServiceViewModel : ViewModelBase
    {
        // Trick: must be 64 bits
        private static readonly byte[] _vect1 = {0, 0, 0, 0, 0, 0, 0, 0};
        /// <summary>
        /// Together with _vect1, this is passed to every Crypt.DESEncrypt and Crypt.DESDecrypt call
        /// here, so credentials written by SaveServices can be read back by ReadServices only while
        /// both arrays stay unchanged.
        /// </summary>
        private static readonly byte[] _vect2 = {0, 0, 0, 0, 0, 0, 0, 0};

        private RelayCommand<SelectionChangedEventArgs> _cellClickCommand;

        private TypeResult _resultType;

        /// <summary>
        /// Download helper created with this view model. Its Downloading flag drives IsHttpActive
        /// and StopCommand, Data holds the downloaded description, and its Cypher, User, Password
        /// and Domain are copied into _serviceWeb after each download.
        /// </summary>
        private readonly Http _internet;        
        private DataTable _listResult = new DataTable();

        public string DummyUri { get; set; } = "http://<service address>?WSDL";

        /// <summary>
        /// Parent WebService of the alias that was selected when ModifyMethod last ran; in non-add
        /// mode OnRunWorkerCompleted reads its methods to carry the existing aliases over to the
        /// fresh download.
        /// </summary>
        private WebService _modifyService;
        private bool _addMode;
        private bool _testMode;

        private string _name = string.Empty;
        private string _textResult = string.Empty;
        private string _uri = string.Empty;
        private string _user = string.Empty;
        private string _password = string.Empty;
        private string _domain = string.Empty;
        private string _testMethod = string.Empty;
        private CypherMethod _loginMethod = CypherMethod.Basic;
        /// <summary>
        /// Single instance refilled by every completed download; UpdateMethods stores this same
        /// object in Methods.webServices under Uri, and UpdateGridTest and Execute look methods up
        /// in it by name.
        /// </summary>
        private readonly WebService _serviceWeb = new WebService();
        private readonly ObservableCollection<WebServiceMethod> _allMethods = new ObservableCollection<WebServiceMethod>();
        private readonly ObservableCollection<string> _testMethodes = new ObservableCollection<string>();

        /// <summary>
        /// Flat list: one row per method, followed by one row per parameter whose text begins with
        /// spaces. UpdateDescription relies on that leading space, and UpdateMethods reads the rows
        /// back in exactly this order.
        /// </summary>
        private readonly ObservableCollection<MethodAliasItem> _grid = new ObservableCollection<MethodAliasItem>();

        /// <summary>
        /// One row per parameter of TestMethod; the Alias column holds the value the user types,
        /// and Execute passes it as the argument.
        /// </summary>
        private readonly ObservableCollection<MethodAliasItem> _gridTest = new ObservableCollection<MethodAliasItem>();

        private RelayCommand _addCommand;
        private RelayCommand _deleteCommand;
        private RelayCommand _modifyCommand;
        private RelayCommand _browseCommand;
        private RelayCommand _stopCommand;
        private RelayCommand _testCommand;
        private RelayCommand _backCommand;
        private RelayCommand _callCommand;

        private readonly BackgroundWorker _bw;

        /// <summary>
        /// The completion handler is attached before GetWebServiceSettingsAsync starts, so the
        /// result cannot arrive unobserved.
        /// </summary>
        public FenritorWebServiceViewModel(string module, string id, MainViewModel model, bool allowEdit)
        {
            Owner = model;
            _internet = new Http(this);

            // The tables are created only when still null, so entries already present are kept and
            // reused by this instance.
            if (Methods.methods == null)
            {
                Methods.methods = new HashTable();
            }

            if (Methods.webServices == null)
            {
                Methods.webServices = new HashTable();
            }

            AllowEdit = allowEdit;

            _bw = new BackgroundWorker();
            _bw.DoWork += InetDownloadFile;
            _bw.RunWorkerCompleted += OnRunWorkerCompleted;
            Owner.Client.GetWebServiceSettingsCompleted += ClientOnGetWebServiceSettingsCompleted;
            Owner.Client.GetWebServiceSettingsAsync(module, id);            
        }

        // Commands
        public RelayCommand AddCommand => _addCommand ?? (_addCommand = new RelayCommand(AddMethod, () => AllowEdit && !IsHttpActive));

        /// <summary>
        /// Delete and Modify need a selected alias in Name and at least one stored method. Their
        /// enabled state is refreshed explicitly after the settings load.
        /// </summary>
        public RelayCommand DeleteCommand => _deleteCommand ?? (_deleteCommand = new RelayCommand(DeleteMethod, () => AllowEdit && !string.IsNullOrEmpty(Name) && !IsHttpActive && _allMethods.Any()));

        public RelayCommand ModifyCommand => _modifyCommand ?? (_modifyCommand = new RelayCommand(ModifyMethod, () => AllowEdit && !string.IsNullOrEmpty(Name) && !IsHttpActive && _allMethods.Any()));

        /// <summary>
        /// Browsing is offered only while adding, and only once an address has been typed.
        /// </summary>
        public RelayCommand BrowseCommand => _browseCommand ?? (_browseCommand = new RelayCommand(BrowseMethods, () => AddMode && !string.IsNullOrEmpty(Uri)));

        /// <summary>
        /// Only clears the flag shared with Http; stopping the transfer is up to
        /// Http.StartDownload.
        /// </summary>
        public RelayCommand StopCommand => _stopCommand ?? (_stopCommand = new RelayCommand(() => _internet.Downloading = false, ()=>IsHttpActive));

        public RelayCommand TestCommand => _testCommand ?? (_testCommand = new RelayCommand(() => TestMode = true, ()=>TestMethodes.Count > 0 && !IsHttpActive));

        public RelayCommand BackCommand => _backCommand ?? (_backCommand = new RelayCommand(() => { TestMode = false; }));

        public RelayCommand<SelectionChangedEventArgs> CellClickCommand => _cellClickCommand ?? (_cellClickCommand = new RelayCommand<SelectionChangedEventArgs>(UpdateDescription));

        /// <summary>
        /// Enabled once every test parameter has a value; a method with no parameters leaves
        /// GridTest empty, so All returns true and the call is allowed at once.
        /// </summary>
        public RelayCommand CallCommand => _callCommand ?? (_callCommand = new RelayCommand(Execute, () => GridTest.All(p => string.IsNullOrEmpty(p.Alias)==false)));

        // Properties
        public MainViewModel Owner { get; private set; }
        public bool AllowEdit { get; private set; }

        /// <summary>
        /// Raw methods XML from the server settings; ReadServices parses it and ModifyMethod parses
        /// it again when the alias table is empty.
        /// </summary>
        public string XmlText { get; private set; }

        public bool IsHttpActive => _internet.Downloading;

        public DataTable ListResult
        {
            get { return _listResult; }
            set
            {
                if (_listResult != value)
                {
                    _listResult = value;
                    RaisePropertyChanged("ListResult");
                }
            }
        }

        public TypeResult ResultType
        {
            get { return _resultType; }
            set
            {
                if (_resultType != value)
                {
                    _resultType = value;
                    RaisePropertyChanged("ResultType");
                }
            }
        }

        /// <summary>
        /// Holds the alias (not the method name) of the selected entry; DeleteMethod and
        /// ModifyMethod use it as the key into Methods.methods. Null is stored as an empty string.
        /// </summary>
        public string Name
        {
            get { return _name; }
            set
            {
                if (_name != value)
                {
                    _name = value ?? string.Empty;
                    RaisePropertyChanged("Name");
                }
            }
        }

        public string Uri
        {
            get { return _uri; }
            set
            {
                if (_uri != value)
                {
                    _uri = value;
                    RaisePropertyChanged("Uri");
                }
            }
        }

        public bool AddMode
        {
            get { return _addMode; }
            set
            {
                if (_addMode != value)
                {
                    _addMode = value;
                    RaisePropertyChanged("AddMode");
                }
            }
        }

        public bool TestMode
        {
            get { return _testMode; }
            set
            {
                if (_testMode != value)
                {
                    _testMode = value;
                    RaisePropertyChanged("TestMode");
                }
            }
        }

        public string User
        {
            get { return _user; }
            set
            {
                if (_user != value)
                {
                    _user = value;
                    RaisePropertyChanged("User");
                }
            }
        }

        public string Password
        {
            get { return _password; }
            set
            {
                if (_password != value)
                {
                    _password = value;
                    RaisePropertyChanged("Password");
                }
            }
        }

        public string Domain
        {
            get { return _domain; }
            set
            {
                if (_domain != value)
                {
                    _domain = value;
                    RaisePropertyChanged("Domain");
                }
            }
        }

        public CypherMethod LoginMethod
        {
            get { return _loginMethod; }
            set
            {
                if (_loginMethod != value)
                {
                    _loginMethod = value;
                    RaisePropertyChanged("LoginMethod");
                }
            }
        }

        /// <summary>
        /// A null value is ignored, and only a different name rebuilds GridTest through
        /// UpdateGridTest.
        /// </summary>
        public string TestMethod
        {
            get { return _testMethod; }
            set
            {
                if (!string.Equals(_testMethod, value) && value != null)
                {
                    _testMethod = value;
                    RaisePropertyChanged("TestMethod");
                    UpdateGridTest();
                }                    
            }
        }
        
        /// <summary>
        /// A new list is built on every read; it pairs display names with four CypherMethod values,
        /// and CypherMethod.None is not among them.
        /// </summary>
        public List<KeyValuePair<string, CypherMethod>> AllLoginMethods =>
            new List<KeyValuePair<string, CypherMethod>>
            {
                new KeyValuePair<string, CypherMethod>("Basic", CypherMethod.Basic),
                new KeyValuePair<string, CypherMethod>("Digest", CypherMethod.Digest),
                new KeyValuePair<string, CypherMethod>("Md5", CypherMethod.Md5),
                new KeyValuePair<string, CypherMethod>("System", CypherMethod.System)
            };

        public ObservableCollection<WebServiceMethod> AllMethods => _allMethods;

        public ObservableCollection<MethodAliasItem> Grid => _grid;

        public ObservableCollection<MethodAliasItem> GridTest => _gridTest;

        public ObservableCollection<string> TestMethodes => _testMethodes;

        public string TextResult
        {
            get { return _textResult; }
            set
            {
                if (_textResult != value)
                {
                    _textResult = value;
                    RaisePropertyChanged("TextResult");
                }
            }
        }        

        /// <summary>
        /// On error nothing changes. Otherwise the stored methods are parsed only when XML came
        /// back, and the commands are re-queried because Name and AllMethods have changed.
        /// </summary>
        private void ClientOnGetWebServiceSettingsCompleted(object sender, GetWebServiceSettingsCompletedEventArgs e)
        {
            if (e.Error == null)
            {
                AllMethods.Clear();
                XmlText = e.Result.Methods;
                if (!string.IsNullOrEmpty(XmlText))
                {
                    ReadServices();
                }                
                Name = e.Result.MethodName;
                ModifyCommand.RaiseCanExecuteChanged();
                DeleteCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Without this, Owner.Client keeps a reference to the handler and later settings
        /// completions would still reach this instance.
        /// </summary>
        internal void Exit()
        {
            Owner.Client.GetWebServiceSettingsCompleted -= ClientOnGetWebServiceSettingsCompleted;
        }

        /// <summary>
        /// Clears the editing collections so the dialog starts empty; Browse fills them while the
        /// dialog is open, and the aliases are kept only if the dialog returns true.
        /// </summary>
        private void AddMethod()
        {
            AddMode = true;
            TestMode = false;

            Grid.Clear();
            TestMethodes.Clear();
            GridTest.Clear();

            var form = new ServiceForm(this) { Owner = Application.Current.MainWindow };
            if(form.ShowDialog() == true)
            {
                UpdateMethods();
            }
        }

        /// <summary>
        /// Removes the alias from both the table and the display list, then selects the first
        /// remaining alias; if none remain, Name keeps the deleted alias.
        /// </summary>
        private void DeleteMethod()
        {
            Methods.methods.Remove(Name);
            AllMethods.Remove(AllMethods.FirstOrDefault(p => p.Alias == Name));
            if (AllMethods.Count > 0)
            {
                Name = AllMethods[0].Alias;
            }
        }

        /// <summary>
        /// Method name (not alias) that UpdateMethods uses to reselect the matching entry after
        /// rebuilding AllMethods.
        /// </summary>
        private string _curName = string.Empty;

        /// <summary>
        /// Finds the selected alias's service and address, loads the service's credentials into
        /// Http, and starts the download. OnRunWorkerCompleted then opens the dialog, because in
        /// modify mode the grid is filled only after the download.
        /// </summary>
        private void ModifyMethod()
        {
            AddMode = false;
            TestMode = false;

            Grid.Clear();
            TestMethodes.Clear();
            GridTest.Clear();

            foreach (WebServiceMethod method in AllMethods)
            {
                if (method.Alias == Name)
                {
                    Uri = method.Uri;
                    _curName = method.Name;
                    break;
                }
            }

            // First time, else we obtain the modified service
            if (_modifyService != null && Methods.methods.Count == 0)
            {
                // Puts every aliased method of the previously modified service back into the
                // table, keyed by alias.
                foreach (Method method in _modifyService.Methods)
                {
                    if (!string.IsNullOrEmpty(method.Alias))
                    {
                        Methods.methods[method.Alias] = method;
                    }
                }
            }

            // Update list of given methods
            if (Methods.methods.Count == 0)
            {
                // With the table still empty, everything is rebuilt from XmlText.
                Methods.methods.Clear();
                Methods.webServices.Clear();
                AllMethods.Clear();
                ReadServices();
                SaveServices();
                RaisePropertyChanged("AllMethods");
            }

            // If the selected alias has no entry, nothing is downloaded and no dialog opens.
            if(Methods.methods[Name] != null)
            {
                _modifyService = ((Method)Methods.methods[Name]).Parent;
            }
            else
            {
                return;
            }

            // The request uses the login stored with the service being modified.
            _internet.Cypher = _modifyService.Cypher;
            _internet.User = _modifyService.User;
            _internet.Password = _modifyService.Password;
            _internet.Domain = _modifyService.Domain;

            if (Uri.ToLower().EndsWith(".asmx"))
                Uri += "?wsdl";

            _bw.RunWorkerAsync();
        }

        private void BrowseMethods()
        {
            // RunWorkerAsync throws InvalidOperationException on a busy worker, so a repeated
            // browse during a download is ignored.
            if (_bw.IsBusy)
                return;

            if (Uri.ToLower().EndsWith(".asmx")) 
                Uri = Uri + "?wsdl";
            _bw.RunWorkerAsync();
        }

        /// <summary>
        /// Finds the selected row in Grid and walks back to the nearest row without a leading
        /// space, which is its method. It then builds a coloured signature with the documentation
        /// and sends it as a FlowDocument through Messenger. Example: with rows "Add", "     a as
        /// int", "     b as int", selecting the third row walks back to "Add" and shows "Add ( a as
        /// int, b as int ) as int" when Add returns int.
        /// </summary>
        private void UpdateDescription(SelectionChangedEventArgs e)
        {
            if(e.AddedItems.Count > 0)
            {
                if(e.AddedItems[0] is MethodAliasItem item)
                {
                    int i = 0;
                    for (; i < Grid.Count; i++)
                    {
                        if (Grid[i] == item)
                            break;
                    }

                    while (i >= 0 && Grid[i].Name.StartsWith(" "))
                        i--;

                    if (i < 0)
                        return;

                    Method method = _serviceWeb.Methods[Grid[i].Name];

                    Paragraph p = new Paragraph();
                    p.Inlines.Add(new Bold(new Run(method.Name)) { Foreground = Brushes.Black });
                    p.Inlines.Add(new Run(" ( ") { Foreground = Brushes.Black });
                    int count = method.Parameters.Count;
                    foreach (Parameter par in method.Parameters)
                    {
                        p.Inlines.Add(new Run(par.Name) { Foreground = Brushes.Crimson });                                
                        p.Inlines.Add(new Run(" as ") { Foreground = Brushes.Black });
                        p.Inlines.Add(new Run(par.TypeName) { Foreground = Brushes.Blue });
                        // The pre-decrement puts ", " after every parameter except the last, which
                        // gets a single space.
                        p.Inlines.Add(new Run(--count > 0 ? ", " : " ") { Foreground = Brushes.Black });                                
                    }

                    p.Inlines.Add(new Run(")") { Foreground = Brushes.Black });
                    
                    if (method.Return != null)
                    {
                        p.Inlines.Add(new Run(" as ") { Foreground = Brushes.Black });
                        p.Inlines.Add(new Run(method.Return.TypeName) { Foreground = Brushes.Blue });
                    }
                    
                    p.Inlines.Add(new Run("\n" + method.Documentation) { Foreground = Brushes.SlateGray });                            
                    Messenger.Default.Send(new FlowDocument(p));
                }
            }
        }

        /// <summary>
        /// Each Methods/Method node becomes a Method with its Parameter children. The method is
        /// stored under its alias in Methods.methods, added to its WebService, and copied into a
        /// WebServiceMethod for AllMethods. Nodes that share a uri share one WebService.
        /// </summary>
        private void ReadServices()
        {
            XmlDesigner xml = new XmlDesigner(Encoding.Unicode);
            if (xml.Load(XmlText))
            {
                XmlNodeList methods = xml.Path("Methods/Method");
                
                // Limpiamos las asociaciones de llamadas
                Methods.methods.Clear();
                Methods.webServices.Clear();
                AllMethods.Clear();

                foreach (XmlNode n in methods)
                {
                    string uri = xml.GetAttributeString(n, "uri");
                    // The service for a uri is looked up first, so the credentials come from the
                    // first node with that uri and later nodes' user, con, domain and mode
                    // attributes are not read.
                    WebService service = (WebService)Methods.webServices[uri];

                    // El primer servicio de este tipo obtiene la información de acceso
                    if (service == null)
                    {
                        service = new WebService(uri, xml.GetAttributeString(n, "targetNamespace"))
                        {
                            User = Crypt.DESDecrypt(_vect1, _vect2, xml.GetAttributeString(n, "user")),
                            Password = Crypt.DESDecrypt(_vect1, _vect2, xml.GetAttributeString(n, "con")),
                            Domain = Crypt.DESDecrypt(_vect1, _vect2, xml.GetAttributeString(n, "domain")),
                            Cypher = (CypherMethod)xml.GetAttributeInt(n, "mode")
                        };
                        Methods.webServices[uri] = service;
                    }

                    Method method = new Method(service, xml.GetAttributeString(n, "name")) 
                    {
                        Alias = xml.GetAttributeString(n, "alias"),
                        Address = xml.GetAttributeString(n, "address"),
                        SoapAction = xml.GetAttributeString(n, "soapAction"),
                        UrlType = (UrlType)xml.GetAttributeInt(n, "type"),
                        Uri = uri,
                        TargetNamespace = service.TargetNamespace
                    };

                    foreach (XmlNode p in xml.GetChildren(n,"Parameter"))
                    {
                        Parameter par = new Parameter(method, xml.GetString(p))
                        {
                            Alias = xml.GetAttributeString(p, "alias", ""),
                            TypeName = xml.GetAttributeString(p, "type", "unknown")
                        };
                        method.Parameters.Add(par);
                    }

                    
                    // The same Method object is referenced from the alias table and from its
                    // service's method list.
                    Methods.methods.Add(method.Alias, method);
                    service.Methods.Add(method);

                    WebServiceMethod ser = new WebServiceMethod();
                    ser.Alias = method.Alias;
                    ser.Uri = uri;
                    ser.Name = method.Name;

                    foreach (Parameter p in method.Parameters)
                    {
                        ser.Parameters.Add(new WebServiceParameter() { Alias = p.Alias, Type = p.TypeName });
                    }
                    
                    AllMethods.Add(ser);
                }
            }
        }

        /// <summary>
        /// Runs after InetDownloadFile returns. When no data came back, the grid is left as it was,
        /// but in modify mode the dialog still opens.
        /// </summary>
        private void OnRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {            
            // Save data to view models
            if(_internet.Data != null)
            {
                _serviceWeb.Uri = Uri;
                _serviceWeb.Load(_internet.Data);
                _serviceWeb.Cypher = _internet.Cypher;
                _serviceWeb.User = _internet.User;
                _serviceWeb.Password = _internet.Password;
                _serviceWeb.Domain = _internet.Domain;

                // In modify mode, aliases are first copied from matching AllMethods entries onto
                // _modifyService's methods, then onto the freshly downloaded methods of the same
                // name. Parameter aliases are copied by index, so both lists must have the same
                // parameters in the same order.
                if (!AddMode)
                {
                    foreach (Method m in _modifyService.Methods)
                    {
                        WebServiceMethod ser = AllMethods.FirstOrDefault(p => _modifyService.Uri.StartsWith(p.Uri) && p.Name == m.Name);
                        if (ser != null)
                        {
                            m.Alias = ser.Alias;
                            for (int i = 0; i < m.Parameters.Count; i++)
                            {
                                m.Parameters[i].Alias = ser.Parameters[i].Alias;
                            }
                        }
                    }

                    foreach (Method m in _modifyService.Methods)
                    {
                        // Dropping the old entry means UpdateMethods will not find this method by
                        // name and address, and re-adds it under the alias chosen in the dialog.
                        Methods.methods.Remove(m.Alias);
                        _serviceWeb[m.Name].Alias = m.Alias;

                        for (int i = 0; i < m.Parameters.Count; i++)
                        {
                            _serviceWeb[m.Name].Parameters[i].Alias = m.Parameters[i].Alias;
                        }
                    }
                }

                // The five leading spaces mark parameter rows for UpdateDescription, and this
                // method-then-parameters order is the one UpdateMethods reads back.
                Grid.Clear();
                TestMethodes.Clear();

                foreach (Method a in _serviceWeb.Methods)
                {
                    Grid.Add(new MethodAliasItem(a.Name, a.Alias));
                    TestMethodes.Add(a.Name);

                    foreach (Parameter p in a.Parameters)
                    {
                        Grid.Add(new MethodAliasItem("     " + p.Name + " as " + p.TypeName, p.Alias));
                    }
                }
                // The backing field is reset directly, so the following assignment always counts
                // as a change and rebuilds GridTest even when the first method name is the same as
                // before.
                _testMethod = string.Empty;
                if (TestMethodes.Count > 0)
                    TestMethod = TestMethodes[0];
            }

            // In add mode the dialog is already open from AddMethod, so it is shown here only when
            // modifying.
            if (!AddMode)
            {
                var form = new ServiceForm(this) { Owner = Application.Current.MainWindow };
                if (form.ShowDialog() == true)
                {
                    UpdateMethods();
                }
            }
        }

        /// <summary>
        /// Runs on the worker thread. The wait cursor is set and cleared through the UI dispatcher,
        /// and Downloading stays true for the whole download so IsHttpActive and StopCommand
        /// reflect it.
        /// </summary>
        private void InetDownloadFile(object sender, DoWorkEventArgs e)
        {
            _internet.Downloading = true;

            DispatcherHelper.UIDispatcher.BeginInvoke((Action)(()=>
            {
                Mouse.OverrideCursor = Cursors.Wait;
            }), new object[] { });

            _internet.StartDownload(Uri);

            DispatcherHelper.UIDispatcher.BeginInvoke((Action)(() =>
            {
                Mouse.OverrideCursor = null;
            }), new object[] { });
            _internet.Downloading = false;
        }

        /// <summary>
        /// Walks Grid in the order OnRunWorkerCompleted built it, so Grid must still match
        /// _serviceWeb.Methods row for row. Example: a method with two parameters uses rows 0, 1
        /// and 2, and the next method starts at row 3. Aliases are trimmed, and methods left
        /// without an alias are not stored.
        /// </summary>
        private void UpdateMethods()
        {
            Methods.webServices[Uri] = _serviceWeb;

            int i = 0;
            bool exists = false;
            foreach (Method m in _serviceWeb.Methods)
            {
                m.Alias = Grid[i++].Alias.Trim();
                foreach (Parameter par in m.Parameters)
                {
                    par.Alias = Grid[i++].Alias.Trim();
                }

                // Save original function
                if(!string.IsNullOrEmpty(m.Alias))
                {
                    bool found = false;
                    // A method counts as already stored when its name and address both match an
                    // entry in the table.
                    foreach (Method meth in Methods.methods)
                    {
                        if (m.Name == meth.Name && m.Address == meth.Address)
                        {
                            _curName = meth.Name;
                            found = true;
                            break;
                        }
                    }

                    // New methods are added under their alias. A method that is already stored is
                    // only flagged while adding, which brings up the message below.
                    if (!found)
                    {
                        _curName = m.Name;
                        Methods.methods[m.Alias] = m;
                    }                        
                    else if(AddMode)
                        exists = true;
                }                
            }

            
            // AllMethods is rebuilt from the whole table; when several entries share the name in
            // _curName, the last one enumerated becomes Name.
            AllMethods.Clear();
            foreach(Method m in Methods.methods)
            {
                WebServiceMethod ser = new WebServiceMethod();
                ser.Alias = m.Alias;
                ser.Uri = m.Uri;
                ser.Name = m.Name;

                foreach (Parameter p in m.Parameters)
                {
                    ser.Parameters.Add(new WebServiceParameter() { Alias = p.Alias, Type = p.TypeName });
                }

                AllMethods.Add(ser);

                if (ser.Name == _curName)
                    Name = ser.Alias;
            }            

            if (exists)
            {
                MessageBoxEx.Show(new MessageBoxExInfo
                {
                    Owner = Application.Current.MainWindow,
                    Text = Manager.Properties.Resources.CallsExistsText,
                    Icon = MessageBoxExIcons.Information,
                    Title = Manager.Properties.Resources.CallSelectionText,
                    Buttons = new List<MessageBoxExButton>
                    {
                        new MessageBoxExButton("Y", Manager.Properties.Resources.OkText, true)
                    }
                });
            }            
        }

        /// <summary>
        /// Writes the same attribute names that ReadServices reads, one Method node per table entry
        /// with its Parameter children.
        /// </summary>
        internal string SaveServices()
        {
            XmlDesigner xml = new XmlDesigner(Encoding.Unicode);
            XmlNode methods = xml.AppendChild(xml, "Methods");

            foreach (Method m in Methods.methods)
            {
                XmlNode n = xml.AppendChild(methods, "Method");

                xml.SetAttribute(n, "alias", m.Alias);
                xml.SetAttribute(n, "name", m.Name);
                xml.SetAttribute(n, "uri", m.Uri);
                xml.SetAttribute(n, "targetNamespace", m.TargetNamespace);
                xml.SetAttribute(n, "address", m.Address);
                xml.SetAttribute(n, "soapAction", m.SoapAction);
                xml.SetAttribute(n, "type", Convert.ToInt32(m.UrlType));
                // Credentials are encrypted and written only when the mode is neither System nor
                // None; mode itself is always written.
                if (m.Parent.Cypher != CypherMethod.System && m.Parent.Cypher != CypherMethod.None)
                {
                    xml.SetAttribute(n, "user", Crypt.DESEncrypt(_vect1, _vect2, m.Parent.User));
                    xml.SetAttribute(n, "con", Crypt.DESEncrypt(_vect1, _vect2, m.Parent.Password));
                    xml.SetAttribute(n, "domain", Crypt.DESEncrypt(_vect1, _vect2, m.Parent.Domain));
                }
                xml.SetAttribute(n, "mode", Convert.ToInt32(m.Parent.Cypher));
                if (m.Parameters.Count > 0)
                {                    
                    foreach (Parameter p in m.Parameters)
                    {
                        XmlNode o = xml.AppendChild(n, "Parameter");
                        xml.SetValue(o, p.Name);
                        xml.SetAttribute(o, "alias", p.Alias);
                        xml.SetAttribute(o, "type", p.TypeName);
                    }
                }                
            }

            // The XML goes through a temporary file, which is deleted after reading. The returned
            // text has the UTF-16 declaration line removed only when it matches exactly, including
            // the CRLF.
            string fileName = Path.GetTempFileName();
            xml.SaveToFile(fileName);
            string text = File.ReadAllText(fileName);
            File.Delete(fileName);
            return text.Replace("<?xml version=\"1.0\" encoding=\"utf-16\"?>\r\n", string.Empty);
        }

        /// <summary>
        /// Looks the method up in _serviceWeb by name, adds one empty value row per parameter, and
        /// clears any previous result.
        /// </summary>
        private void UpdateGridTest()
        {
            GridTest.Clear();
            Method m = _serviceWeb[TestMethod];
            foreach (Parameter p in m.Parameters)
            {
                GridTest.Add(new MethodAliasItem(p.Name, string.Empty));
            }
            TextResult = string.Empty;
            ResultType = TypeResult.Text;
        }

        /// <summary>
        /// Passes the typed values as strings, in parameter order, and chooses how to show the
        /// result.
        /// </summary>
        private void Execute()
        {
            Method m = _serviceWeb[TestMethod];

            object[] c = new object[m.Parameters.Count];
            for (int i = 0; i < c.Length; i++)
            {
                c[i] = GridTest[i].Alias;
            }

            
            object res = m.Execute(c);

            if (res != null)
            {
                // A one-element array is unwrapped first, e.g. a result of {"ok"} is shown as the
                // text "ok".
                if (res is Array && (res as Array).Length == 1)
                {
                    res = (res as Array).GetValue(0);
                }

                // For an array, the first element decides the view: an array of arrays goes to a
                // Tree message and an array goes to a List message. Otherwise the elements are
                // listed one per line in TextResult, switching to a List message if a later
                // element turns out to be an array.
                if (res is Array)
                {
                    object obj = (res as Array).GetValue(0);

                    if (obj is Array)
                    {
                        if ((obj as Array).GetValue(0) is Array)
                        {
                            Messenger.Default.Send(new ShowResultMessage(TypeResult.Tree, res));
                        }
                        else
                        {
                            Messenger.Default.Send(new ShowResultMessage(TypeResult.List, res));
                        }
                    }
                    else
                    {
                        TextResult = string.Empty;
                        ResultType = TypeResult.Text;
                        foreach (object o in (Array)res)
                        {
                            if (o != null)
                            {
                                TextResult = TextResult + o.ToString() + "\r\n";
                                if (o is Array)
                                {
                                    Messenger.Default.Send(new ShowResultMessage(TypeResult.List, res));
                                    break;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Any non-array result is shown as its ToString text.
                    TextResult = res.ToString();
                    ResultType = TypeResult.Text;
                }                
            }
        }
    }
}
