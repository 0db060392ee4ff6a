/*
 * Backs the database-watch settings view: it loads saved settings through the owner's remote
 * client, lets the user pick an OLE DB connection and then a table or an SQL query, and chooses
 * the unique, status, poly and three field/alias columns, validating all of them through
 * IDataErrorInfo. Control runs through three asynchronous client calls whose completion handlers
 * are subscribed in the constructor. Settings arrive first, then the table list for the
 * connection, then a sample data table whose columns fill Fields. Setters also notify the
 * dependent properties so the indexer's rules run again, and Exit must be called to detach the
 * handlers from the shared client.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.CommandWpf;
using GalaSoft.MvvmLight.Threading;
using Manager.Controls;
using Manager.Properties;
using WcfLauncher.RemoteManager;
using ADODB;
using MSDASC;

namespace Manager.ViewModel
{
    /// <summary>
    /// Validation stays silent until the first settings result arrives, because _allowValidation
    /// starts false.
    /// </summary>
    public class DbWatchViewModel : ViewModelBase, IDataErrorInfo
    {
        /// <summary>
        /// The handlers are attached before the settings request is sent, so its reply reaches this
        /// instance; they stay attached until Exit.
        /// </summary>
        public DbWatchViewModel(string module, string id, MainViewModel owner, bool allowEdit)
        {
            Owner = owner;
            AllowEdit = allowEdit;

            Owner.Client.GetDbWatchSettingsCompleted += ClientOnGetDbWatchSettingsCompleted;
            Owner.Client.GetTablesCompleted += ClientOnGetTablesCompleted;
            Owner.Client.GetDataTableCompleted += ClientOnGetDataTableCompleted;

            Owner.Client.GetDbWatchSettingsAsync(module, id);
        }

        private RelayCommand _connectionCommand;

        public RelayCommand ConnectionCommand
        {
            // The connection editor is enabled only when the service host name equals this
            // machine's name; the command is created once and cached.
            get { return _connectionCommand ?? (_connectionCommand = new RelayCommand(EditConnection, () => Owner.ServiceHostName == Environment.MachineName)); }
        }

        private RelayCommand _executeSqlCommand;

        public RelayCommand ExecuteSqlCommand
        {
            // SQL can run only with a connection, a query that passes IsValidSql and no request
            // already in flight.
            get { return _executeSqlCommand ?? (_executeSqlCommand = new RelayCommand(ExecuteSql, () => !string.IsNullOrEmpty(Connection) && IsValidSql() && !SqlActive)); }
        }

        public MainViewModel Owner { get; private set; }

        public bool AllowEdit { get; private set; }

        /// <summary>
        /// Set by ExecuteSql and cleared by the data table handler; it raises no change
        /// notification, so that handler refreshes the command state explicitly.
        /// </summary>
        public bool SqlActive { get; set; }

        private string _connection = string.Empty;

        public string Connection
        {
            get { return _connection; }
            set
            {
                if (_connection != value)
                {
                    _connection = value;
                    RaisePropertyChanged("Connection");

                    // Source is the data source plus the catalog, e.g. "Data Source=srv;Initial
                    // Catalog=db" gives "srv, db"; an empty string or one without a Data Source
                    // key leaves Source unchanged.
                    if (!string.IsNullOrEmpty(Connection))
                    {
                        var reader = new System.Data.OleDb.OleDbConnectionStringBuilder(Connection);
                        if (reader.ContainsKey("Data Source"))
                        {
                            var source = reader["Data Source"] as string;
                            if (reader.ContainsKey("Initial Catalog"))
                            {
                                source += ", ";
                                source += reader["Initial Catalog"] as string;
                            }

                            Source = source;
                        }
                    }
                }
            }
        }

        private string _source = string.Empty;

        public string Source
        {
            get { return _source; }
            set
            {
                if (_source != value)
                {
                    _source = value;
                    RaisePropertyChanged("Source");
                    // ConnectionReady is computed from Source, so it is notified here as well.
                    RaisePropertyChanged("ConnectionReady");
                }
            }
        }

        public bool ConnectionReady
        {
            get { return !string.IsNullOrEmpty(Source); }
        }

        private bool _sqlmode;

        public bool SqlMode
        {
            get { return _sqlmode; }
            set
            {
                if (_sqlmode != value)
                {
                    _sqlmode = value;
                    RaisePropertyChanged("SqlMode");

                    // Reloads the sample data under the new mode when both connection and table
                    // are known; the notifications that follow let the indexer re-check Query and
                    // Field1 to Field3, which depend on SqlMode.
                    if (!string.IsNullOrEmpty(Connection) && !string.IsNullOrEmpty(Table))
                        Owner.Client.GetDataTableAsync(Connection, Table, SqlMode, Query.Trim());

                    RaisePropertyChanged("Table");
                    RaisePropertyChanged("Query");
                    RaisePropertyChanged("Field1");
                    RaisePropertyChanged("Field2");
                    RaisePropertyChanged("Field3");
                }
            }
        }

        private string _table = string.Empty;

        public string Table
        {
            get { return _table; }
            set
            {
                // Null is ignored; Unique and Status are notified because their rules depend on
                // Table.
                if (_table != value && value != null)
                {
                    _table = value;
                    RaisePropertyChanged("Table");
                    RaisePropertyChanged("Unique");
                    RaisePropertyChanged("Status");

                    // Data is fetched for any non-empty table, and also for an empty one while
                    // ErrorVisibility is Visible.
                    if (!string.IsNullOrEmpty(_table) || ErrorVisibility == Visibility.Visible)
                        Owner.Client.GetDataTableAsync(Connection, Table, SqlMode, Query.Trim());
                }
            }
        }

        private string _query = string.Empty;

        public string Query
        {
            get { return _query; }
            set
            {
                if (_query != value)
                {
                    _query = value;
                    RaisePropertyChanged("Query");
                }
            }
        }

        private int _detection;

        public int Detection
        {
            get { return _detection; }
            set
            {
                if (_detection != value)
                {
                    _detection = value;
                    RaisePropertyChanged("Detection");
                    // Detection feeds the Unique and Status rules: Unique is required below 2,
                    // Status only at 0.
                    RaisePropertyChanged("Unique");
                    RaisePropertyChanged("Status");
                }
            }
        }

        private string _unique = string.Empty;

        public string Unique
        {
            get { return _unique; }
            set
            {
                // Null is ignored, so only empty string clears the selection.
                if (_unique != value && value != null)
                {
                    _unique = value;
                    RaisePropertyChanged("Unique");
                }
            }
        }

        private string _status = string.Empty;

        public string Status
        {
            get { return _status; }
            set
            {
                if (_status != value && value != null)
                {
                    _status = value;
                    RaisePropertyChanged("Status");
                }
            }
        }

        private string _polyField = string.Empty;

        public string PolyField
        {
            get { return _polyField; }
            set
            {
                if (_polyField != value && value != null)
                {
                    _polyField = value;
                    // Separator, Assignment and Field1 to Field3 are validated against PolyField,
                    // so they are notified too.
                    RaisePropertyChanged("PolyField");
                    RaisePropertyChanged("Separator");
                    RaisePropertyChanged("Assignment");
                    RaisePropertyChanged("Field1");
                    RaisePropertyChanged("Field2");
                    RaisePropertyChanged("Field3");
                }
            }
        }

        private string _separator = ";";

        public string Separator
        {
            get { return _separator; }
            set
            {
                if (_separator != value)
                {
                    // Separator and Assignment notify each other because each is checked for
                    // equality with the other.
                    _separator = value;
                    RaisePropertyChanged("Separator");
                    RaisePropertyChanged("Assignment");
                }
            }
        }

        private string _assignment = "=";

        public string Assignment
        {
            get { return _assignment; }
            set
            {
                if (_assignment != value)
                {
                    _assignment = value;
                    RaisePropertyChanged("Assignment");
                    RaisePropertyChanged("Separator");
                }
            }
        }

        private FilterItem[] _methods;

        public FilterItem[] Methods
        {
            get
            {
                if (_methods == null)
                {
                    // Built lazily from the '|'-separated resource text; each item's Filter is its
                    // position, so "A|B" yields items 0 and 1.
                    var splitted = Resources.MethodListText.Split('|');
                    _methods = new FilterItem[splitted.Length];
                    for (int ix = 0; ix < splitted.Length; ix++)
                    {
                        _methods[ix] = new FilterItem(ix, splitted[ix]);
                    }
                }
                return _methods;
            }
        }

        private string _alias1 = "@LABEL_NAME";

        public string Alias1
        {
            get { return _alias1; }
            set
            {
                // Empty values are ignored, so a missing alias in stored settings keeps the
                // default name.
                if (_alias1 != value && !string.IsNullOrEmpty(value))
                {
                    _alias1 = value;
                    RaisePropertyChanged("Alias1");
                }
            }
        }

        private string _alias2 = "@PRINTER_NAME";

        public string Alias2
        {
            get { return _alias2; }
            set
            {
                if (_alias2 != value && !string.IsNullOrEmpty(value))
                {
                    _alias2 = value;
                    RaisePropertyChanged("Alias2");
                }
            }
        }

        private string _alias3 = "@LABEL_QUANTITY";

        public string Alias3
        {
            get { return _alias3; }
            set
            {
                if (_alias3 != value && !string.IsNullOrEmpty(value))
                {
                    _alias3 = value;
                    RaisePropertyChanged("Alias3");
                }
            }
        }

        private string _field1 = string.Empty;

        public string Field1
        {
            get { return _field1; }
            set
            {
                if (_field1 != value && value != null)
                {
                    _field1 = value;
                    RaisePropertyChanged("Field1");
                }
            }
        }

        private string _field2 = string.Empty;

        public string Field2
        {
            get { return _field2; }
            set
            {
                if (_field2 != value && value != null)
                {
                    _field2 = value;
                    RaisePropertyChanged("Field2");
                }
            }
        }

        private string _field3 = string.Empty;

        public string Field3
        {
            get { return _field3; }
            set
            {
                if (_field3 != value && value != null)
                {
                    _field3 = value;
                    RaisePropertyChanged("Field3");
                }
            }
        }

        private string[] _ctrlVar;

        /// <summary>
        /// Fixed list of control variable names, built on first access and reused.
        /// </summary>
        public string[] CtrlVar => _ctrlVar ?? (_ctrlVar = new []
        { 
            "@LABEL_NAME",
            "@DEFAULT_LABEL",
            "@PRINTER_NAME",
            "@DEFAULT_PRINTER",
            "@LABEL_QUANTITY",
            "@DEFAULT_QUANTITY",
            "@LABEL_COPY",
            "@PAGE_COPY",
            "@INTERCUT",
            "@OFFSETX",
            "@OFFSETY",
            "@PAGE_BREAK",
            "@TASK",
            "@WEBMETHOD",
            "@JOB_NAME",
            "@JOB_MAP",
            "@JOB_COPY",
            "@JOB_DATA",
            "@START_LABEL",
            "@PRINTER_TRAY",
            "@PAGE_ORIENTATION",
            "@LABEL_ROTATION"
        });

        private readonly ObservableCollection<DbTableItem> _tables = new ObservableCollection<DbTableItem>();
        public ObservableCollection<DbTableItem> Tables
        {
            get { return _tables; }
        }

        private readonly ObservableCollection<string> _fields = new ObservableCollection<string>();
        public ObservableCollection<string> Fields
        {
            get { return _fields; }
        }

        private System.Data.DataTable _dataTable = new System.Data.DataTable();
        public System.Data.DataTable SampleData
        {
            get { return _dataTable; }
            set
            {
                if (!ReferenceEquals(_dataTable, value))
                {
                    _dataTable = value;
                    // Every '(' and ')' is removed from a name that
                    // WpfExtensions.IsBalancedBracket rejects, so "Sum(x" would become "Sumx".
                    foreach (System.Data.DataColumn column in _dataTable.Columns)
                    {
                        if (!WpfExtensions.IsBalancedBracket(column.ColumnName, '(', ')'))
                            column.ColumnName = Regex.Replace(column.ColumnName, @"[()]", string.Empty);
                    }

                    // ErrorSql and ErrorVisibility read the new table's TableName, so they are
                    // refreshed along with it.
                    RaisePropertyChanged("SampleData");
                    RaisePropertyChanged("ErrorSql");
                    RaisePropertyChanged("ErrorVisibility");
                }
            }
        }

        public string ErrorSql
        {
            get { return SampleData.TableName; }
        }

        public Visibility ErrorVisibility
        {
            get
            {
                // A TableName that is empty or "SampleData" counts as no error; any other name is
                // shown through ErrorSql.
                if (string.IsNullOrEmpty(SampleData.TableName) || SampleData.TableName == "SampleData")
                    return Visibility.Collapsed;

                return Visibility.Visible;
            }
        }

        private bool _isOrder;
        public bool IsOrder
        {
            get { return _isOrder; }
            set
            {
                if (_isOrder != value)
                {
                    _isOrder = value;
                    RaisePropertyChanged("IsOrder");
                    RaisePropertyChanged("OrderBy");
                }
            }
        }

        private string _orderBy = string.Empty;
        public string OrderBy
        {
            get { return _orderBy; }
            set
            {
                // Compared case-insensitively, so a change in letter case alone is neither stored
                // nor notified.
                if (string.Compare(_orderBy, value, StringComparison.OrdinalIgnoreCase) != 0)
                {
                    _orderBy = value;
                    RaisePropertyChanged("OrderBy");
                }
            }
        }

        private void ClientOnGetDbWatchSettingsCompleted(object sender, GetDbWatchSettingsCompletedEventArgs e)
        {
            if (e.Error == null)
            {
                // Validation is switched on here, so the indexer reports nothing until saved
                // settings are in place.
                _allowValidation = true;

                // Connection is set first so Source is filled; SqlMode's own fetch runs only if a
                // table is already set at that point.
                Connection = e.Result.Connection;
                SqlMode = e.Result.SqlMode;
                // The backing field is written directly so the Table setter's data fetch waits for
                // the table list; the notification is raised by hand.
                _table = e.Result.Table;
                RaisePropertyChanged("Table");
                Query = e.Result.Query;

                // Alias holds up to three field/alias pairs split by ';', e.g.
                // "ID;@LABEL_NAME;PRN" gives Field1 "ID", Alias1 "@LABEL_NAME", Field2 "PRN", and
                // Alias2 receives an empty string, which its setter ignores, keeping
                // "@PRINTER_NAME".
                var alias = e.Result.Alias.Split(';');
                Field1 = alias.Length > 0 ? alias[0] : string.Empty;
                Alias1 = alias.Length > 1 ? alias[1] : string.Empty;
                Field2 = alias.Length > 2 ? alias[2] : string.Empty;
                Alias2 = alias.Length > 3 ? alias[3] : string.Empty;
                Field3 = alias.Length > 4 ? alias[4] : string.Empty;
                Alias3 = alias.Length > 5 ? alias[5] : string.Empty;

                Detection = e.Result.Detection;
                Unique = e.Result.Unique;
                Status = e.Result.Status;
                PolyField = e.Result.PolyField;
                Separator = e.Result.Separator;
                Assignment = e.Result.Assignment;

                IsOrder = e.Result.IsOrder;
                OrderBy = e.Result.OrderBy;

                // With a connection the table list is requested next and its handler loads the
                // sample data; without one Source is re-notified so its validation message
                // appears.
                if (!string.IsNullOrEmpty(Connection))
                    Owner.Client.GetTablesAsync(Connection);
                else
                    RaisePropertyChanged("Source");
            }
        }

        private void ClientOnGetTablesCompleted(object sender, GetTablesCompletedEventArgs e)
        {
            if (e.Error == null)
            {
                Tables.Clear();
                foreach (var table in e.Result)
                {
                    Tables.Add(new DbTableItem(table));
                }

                // A saved table that exists in the new list is loaded as it is.
                if (!string.IsNullOrEmpty(Table) && Tables.Any(p => p.Name == Table))
                {
                    Owner.Client.GetDataTableAsync(Connection, Table, SqlMode, Query.Trim());
                }
                else
                {
                    Fields.Clear();
                    SampleData.Clear();

                    if (Tables.Count > 0)
                    {
                        // Otherwise, if exactly one name contains [SENT_ or "SENT_ in any letter
                        // case, it is selected and the Table setter fetches its data; with tables
                        // [dbo].[sent_jobs] and [dbo].[Orders] the first is picked, while two
                        // matches pick none.
                        if (Tables.Count(t => t.Name.ToUpper().Contains("[SENT_") || t.Name.ToUpper().Contains("\"SENT_")) == 1)
                        {
                            Table = Tables.First(t => t.Name.ToUpper().Contains("[SENT_") || t.Name.ToUpper().Contains("\"SENT_")).Name;
                            return;
                        }
                    }

                    // With no single match the selection is reset; the Table setter skips the
                    // fetch for an empty name unless an error is visible, and command states are
                    // re-queried.
                    Table = string.Empty;
                    Unique = string.Empty;
                    Status = string.Empty;
                    CommandManager.InvalidateRequerySuggested();
                }
            }
        }

        private bool _isAutomatic;
        private bool _allowValidation;
        private void ClientOnGetDataTableCompleted(object sender, GetDataTableCompletedEventArgs e)
        {
            if (e.Error == null)
            {
                // The current Unique, Status and PolyField are saved so they can be restored
                // against the new column list below.
                var tempUnique = Unique;
                var tempStatus = Status;
                var tempPolyField = PolyField;

                var columns = new ObservableCollection<string>();

                SampleData = e.Result;
                foreach (System.Data.DataColumn c in SampleData.Columns)
                    columns.Add(c.ColumnName);

                // Fields is rebuilt when it is empty or holds a name missing from the new columns;
                // a result that only adds columns to a non-empty list leaves it as it was.
                if (Fields.Except<string>(columns).Count() > 0 || Fields.Count == 0)
                {
                    Fields.Clear();
                    foreach (var field in columns)
                        Fields.Add(field);
                }

                // Clearing the backing field first makes the setter see a change, so a field that
                // still exists is restored with a notification, while a vanished one stays empty
                // and is re-notified so validation flags it.
                if (!string.IsNullOrEmpty(tempUnique))
                {
                    _unique = string.Empty;
                    if (Fields.Contains(tempUnique))
                        Unique = tempUnique;
                    else
                        RaisePropertyChanged("Unique");
                }

                if (!string.IsNullOrEmpty(tempStatus))
                {
                    _status = string.Empty;
                    if (Fields.Contains(tempStatus))
                        Status = tempStatus;
                    else
                        RaisePropertyChanged("Status");
                }

                if (!string.IsNullOrEmpty(tempPolyField))
                {
                    _polyField = string.Empty;
                    if (Fields.Contains(tempPolyField))
                        PolyField = tempPolyField;
                    else
                        RaisePropertyChanged("PolyField");
                }

                // _isAutomatic is set only by EditConnection after a new connection string;
                // outside SQL mode the user is offered the single table whose name contains [SENT_
                // or "SENT_.
                if (_isAutomatic && !SqlMode)
                {
                    var count = 0;
                    var suggestion = string.Empty;
                    foreach (var table in Tables)
                    {
                        if (table.Name.ToUpper().Contains("[SENT_") || table.Name.ToUpper().Contains("\"SENT_"))
                        {
                            suggestion = table.Name;
                            count++;
                        }
                    }

                    if (count == 1)
                    {
                        // The question box is owned by the last window in the application's window
                        // list.
                        var info = new MessageBoxExInfo
                        {
                            Owner = Application.Current.Windows[Application.Current.Windows.Count - 1],
                            Title = Resources.AutoConfigurationText,
                            Text = string.Format(Resources.UseTableMessageText, suggestion),
                            Icon = MessageBoxExIcons.Question,
                            Buttons = new List<MessageBoxExButton>
                            {
                                new MessageBoxExButton("Y", Resources.YesText, true),
                                new MessageBoxExButton("N", Resources.NoText)
                            }
                        };

                        var result = MessageBoxEx.Show(info);
                        if (result == "Y")
                        {
                            Table = suggestion;
                            // After one second on a pool thread, the UI dispatcher takes fields
                            // named SENT_ID and SENT_STATE in any case from whatever Fields holds
                            // then, and re-queries the close command if the last window is a
                            // DbWatchSettings.
                            ThreadPool.QueueUserWorkItem(obj =>
                            {
                                Thread.Sleep(1000);
                                DispatcherHelper.UIDispatcher.BeginInvoke(new Action(() =>
                                {
                                    var field = Fields.FirstOrDefault(p => p.ToUpper() == "SENT_ID");
                                    if (field != null)
                                        Unique = field;

                                    field = Fields.FirstOrDefault(p => p.ToUpper() == "SENT_STATE");
                                    if (field != null)
                                        Status = field;

                                    var dlg = Application.Current.Windows[Application.Current.Windows.Count - 1] as DbWatchSettings;
                                    dlg?.CloseCommand.RaiseCanExecuteChanged();
                                }));
                            });
                        }
                    }
                }
            }

            // These resets run even when the call failed, so the SQL command is enabled again and
            // the suggestion is offered at most once per new connection.
            _isAutomatic = false;
            SqlActive = false;
            ExecuteSqlCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Detaches the three handlers from the shared client; otherwise the client keeps this
        /// instance alive and later results still update it.
        /// </summary>
        internal void Exit()
        {
            Owner.Client.GetDbWatchSettingsCompleted -= ClientOnGetDbWatchSettingsCompleted;
            Owner.Client.GetTablesCompleted -= ClientOnGetTablesCompleted;
            Owner.Client.GetDataTableCompleted -= ClientOnGetDataTableCompleted;
        }

        /// <summary>
        /// Marks a request as running, which disables ExecuteSqlCommand until the data table
        /// handler clears the flag.
        /// </summary>
        private void ExecuteSql()
        {
            SqlActive = true;
            Owner.Client.GetDataTableAsync(Connection, Table, SqlMode, Query.Trim());
        }

        /// <summary>
        /// The trimmed, lower-cased query must contain both "select" and "from" anywhere, so
        /// "SELECT * FROM t" passes and "select 1" fails.
        /// </summary>
        private bool IsValidSql()
        {
            var query = Query.Trim().ToLower();
            return query.Contains("select") && query.Contains("from");
        }

        private void EditConnection()
        {
            // Creates the COM class registered under this CLSID as a DataLinks object and parents
            // its prompts to the main window handle.
            var dataLink = (DataLinks)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("2206CDB2-19C1-11D1-89E0-00C04FD7A829")));
            dataLink.hWnd = new System.Windows.Interop.WindowInteropHelper(Application.Current.MainWindow).Handle.ToInt32();

            object obj;
            if (!string.IsNullOrEmpty(Connection))
            {
                // The current string is loaded into an ADODB connection object created from its
                // CLSID, and PromptEdit edits that object.
                var conn = (ADODB.Connection)Activator.CreateInstance(Marshal.GetTypeFromCLSID(new Guid("00000514-0000-0010-8000-00AA006D2EA4")));
                obj = conn;
                conn.ConnectionString = Connection;
                bool prompt;
                try
                {
                    prompt = dataLink.PromptEdit(ref obj);
                }
                catch (Exception ex)
                {
                    // If the editor throws on the current string, its message is shown and the
                    // editor reopens with an empty string.
                    var info = new MessageBoxExInfo
                    {
                        Owner = Application.Current.MainWindow,
                        Text = ex.Message,
                        Title = string.Empty,
                        Icon = MessageBoxExIcons.Error,
                        Buttons = new List<MessageBoxExButton>
                        {
                            new MessageBoxExButton("Y", Resources.OkText, true)
                        }
                    };
                    MessageBoxEx.Show(info);
                    conn.ConnectionString = string.Empty;
                    prompt = dataLink.PromptEdit(ref obj);
                }

                // Only a confirmed and changed string is applied; it starts a table load and arms
                // the automatic table suggestion.
                if (prompt && Connection != conn.ConnectionString)
                {
                    Connection = conn.ConnectionString;
                    if (!string.IsNullOrEmpty(Connection))
                    {
                        Owner.Client.GetTablesAsync(Connection);
                        _isAutomatic = true;
                    }
                }
            }
            else
            {
                // With no connection yet, PromptNew builds one from scratch, and a null result
                // applies nothing.
                var conn = (ADODB.Connection)dataLink.PromptNew();
                obj = conn;
                if (obj != null)
                {
                    Connection = conn.ConnectionString;
                    if (!string.IsNullOrEmpty(Connection))
                    {
                        Owner.Client.GetTablesAsync(Connection);
                        _isAutomatic = true;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the validation message for a bound property, or empty when it is valid or before
        /// settings have loaded.
        /// </summary>
        public string this[string columnName]
        {
            get
            {
                if (!_allowValidation) return string.Empty;

                switch (columnName)
                {
                    case "PolyField":
                        if (!string.IsNullOrEmpty(PolyField) && Fields.Count > 0 && !Fields.Contains(PolyField))
                            return Resources.NoFieldText;
                        break;
                    case "Field1":
                        // Field names are checked against the columns only in table mode, with no
                        // PolyField, and once some columns are known.
                        if (!string.IsNullOrEmpty(Field1) && !SqlMode && string.IsNullOrEmpty(PolyField) && Fields.Count > 0 && !Fields.Contains(Field1))
                            return Resources.NoFieldText;
                        break;
                    case "Field2":
                        if (!string.IsNullOrEmpty(Field2) && !SqlMode && string.IsNullOrEmpty(PolyField) && Fields.Count > 0 && !Fields.Contains(Field2))
                            return Resources.NoFieldText;
                        break;
                    case "Field3":
                        if (!string.IsNullOrEmpty(Field3) && !SqlMode && string.IsNullOrEmpty(PolyField) && Fields.Count > 0 && !Fields.Contains(Field3))
                            return Resources.NoFieldText;
                        break;
                    case "Source":
                        if (string.IsNullOrEmpty(Source))
                            return Resources.NoDataSourceText;
                        // Connections using the MSDASQL provider are rejected even when a source
                        // is present.
                        if (Connection.Contains("MSDASQL"))
                            return Resources.NoODBCText;
                        break;
                    case "Table":
                        if (!string.IsNullOrEmpty(Source) && string.IsNullOrEmpty(Table))
                            return Resources.NoTableFoundText;
                        break;
                    case "Unique":
                        // Unique is required when Detection is 0 or 1; Status is required only
                        // when it is 0.
                        if (!string.IsNullOrEmpty(Table) && Detection < 2 && string.IsNullOrEmpty(Unique))
                            return Resources.SelectFieldText;
                        break;
                    case "Status":
                        if (!string.IsNullOrEmpty(Table) && Detection == 0 && string.IsNullOrEmpty(Status))
                            return Resources.SelectFieldText;
                        break;
                    case "Query":
                        if (SqlMode && !string.IsNullOrEmpty(Source) && !IsValidSql())
                            return Resources.EnterSqlText;
                        break;
                    case "Separator":
                        if (!string.IsNullOrEmpty(PolyField))
                        {
                            if (string.IsNullOrEmpty(Separator))
                                return Resources.EnterSeparatorText;
                            // Separator and Assignment must differ, so both set to "=" report an
                            // error on each.
                            if (!string.IsNullOrEmpty(Assignment) && Separator == Assignment)
                                return Resources.SeparatorAssignmentDifferentText;
                        }
                        break;
                    case "Assignment":
                        if (!string.IsNullOrEmpty(PolyField))
                        {
                            if (string.IsNullOrEmpty(Assignment))
                                return Resources.EnterAssignmentText;
                            if (!string.IsNullOrEmpty(Separator) && Separator == Assignment)
                                return Resources.SeparatorAssignmentDifferentText;
                        }
                        break;
                    case "OrderBy":
                        // An order field is required only while ordering is switched on.
                        if (IsOrder && string.IsNullOrEmpty(OrderBy))
                            return string.Format(Resources.FieldIsEmpty, Resources.DbWatchOrderByText);
                        break;
                }

                return string.Empty;
            }
        }

        public string Error { get; private set; }
    }
}
