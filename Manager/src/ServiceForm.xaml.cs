/*
 * A dialog for editing a FenritorWebServiceViewModel that is also driven by messages on
 * MvvmLight's default Messenger. A bool message sets alias validity, a FlowDocument replaces the
 * description, and a ShowResultMessage sets the view model's ResultType and renders the result
 * either as a DataTable list or as a fully expanded tree. MakeList falls back to the tree by
 * sending a Tree message, which the same registration then handles. All three registrations are
 * removed when the window closes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using GalaSoft.MvvmLight.CommandWpf;
using GalaSoft.MvvmLight.Messaging;
using Manager.Controls;
using Manager.ViewModel;

namespace Manager
{
    /// <summary>
    /// Логика взаимодействия для ServiceForm.xaml
    /// </summary>
    public partial class ServiceForm
    {
        public ServiceForm() {
            InitializeComponent();
            // Starts valid so the close command is not blocked until a bool message reports
            // otherwise.
            IsValidAlias = true;
        }

        public ServiceForm(FenritorWebServiceViewModel model) : this() {
            DataContext = model;
            // Any bool sent through the default messenger without a token reaches this window and
            // changes IsValidAlias.
            Messenger.Default.Register<bool>(this, action => IsValidAlias = action);
            Messenger.Default.Register<FlowDocument>(this, action => descriptionBox.Document = action);
            Messenger.Default.Register<ShowResultMessage>(this, action => {
                // ResultType is set before rendering, so a Tree fallback sent from MakeList
                // arrives here again and overwrites it with Tree.
                if (DataContext is FenritorWebServiceViewModel viewModel)
                    viewModel.ResultType = action.Type;
                switch (action.Type) {
                    case TypeResult.List:
                        MakeList(action.Result);
                        break;
                    case TypeResult.Tree:
                        MakeTree(action.Result);
                        break;
                }
            });
            Closing += (sender, args) => {
                Messenger.Default.Unregister<bool>(this);
                Messenger.Default.Unregister<FlowDocument>(this);
                Messenger.Default.Unregister<ShowResultMessage>(this);
            };
        }

        public bool IsValidAlias { get; set; }

        private RelayCommand _closeCommand;

        public RelayCommand CloseCommand {
            get {
                return _closeCommand ?? (_closeCommand = new RelayCommand(() => {
                    DialogResult = true;
                    Close();
                },
                () => DataContext is FenritorWebServiceViewModel && this.IsValid() && IsValidAlias));
            }
        }

        /// <summary>
        /// Each top-level element of an array result becomes a node; any other result leaves the
        /// tree empty.
        /// </summary>
        private void MakeTree(object result) {
            resultTree.Items.Clear();
            if (result is Array list) {
                foreach (var item in list) {
                    RecursiveNode(resultTree, item);
                }
            }
            // ToList copies the root nodes before ExpandAllNodes walks and expands every level
            // beneath them.
            resultTree.Items.OfType<TreeViewItem>().ToList().ForEach(ExpandAllNodes);
        }

        void ExpandAllNodes(TreeViewItem treeItem) {
            treeItem.IsExpanded = true;
            foreach (var item in treeItem.Items.OfType<TreeViewItem>()) {
                ExpandAllNodes(item);
            }
        }

        /// <summary>
        /// An array becomes an "Array(n)" node with its elements beneath it, and anything else
        /// becomes a leaf showing ToString; e.g. {1, {2, 3}} gives "1" and "Array(2)" holding "2"
        /// and "3".
        /// </summary>
        void RecursiveNode(ItemsControl node, object obj) {
            if (obj is Array) {
                var childNode = new TreeViewItem {Header = $"Array({(obj as Array).Length})"};
                node.Items.Add(childNode);
                foreach (var item in obj as Array) {
                    RecursiveNode(childNode, item);
                }
            } else {
                var n = new TreeViewItem { Header = obj?.ToString() };
                node.Items.Add(n);
            }
        }

        /// <summary>
        /// Each element of an array result becomes a row: a nested array gives one cell per member
        /// and a scalar gives a single cell; e.g. {{1, "a"}, {2, "b"}} gives a two-by-two table.
        /// </summary>
        public void MakeList(object result) {
            if (result is Array list) {
                var rows = new List<List<string>>();
                foreach (var item in list) {
                    switch (item) {
                        case Array _: {
                            var r = new List<string>();
                            foreach (var i in item as Array) {
                                switch (i) {
                                    case Array _:
                                        // A third level of nesting cannot fit a table, so the tree
                                        // view is requested instead and the list is not built.
                                        Messenger.Default.Send(new ShowResultMessage(TypeResult.Tree, result));
                                        return;
                                    default:
                                        r.Add(i?.ToString());
                                        break;
                                }
                            }
                            rows.Add(r);
                            break;
                        }
                        default:
                            rows.Add(new List<string> {item?.ToString()});
                            break;
                    }
                }
                if (rows.Count > 0) {
                    System.Int32 columnCount = rows[0].Count;
                    // Every row must have as many cells as the first; e.g. {{1, 2}, {3}} is shown
                    // as a tree instead.
                    if (rows.Count(l => l.Count == columnCount) != rows.Count) {
                        Messenger.Default.Send(new ShowResultMessage(TypeResult.Tree, result));
                        return;
                    }
                    var dt = new DataTable();
                    for (var c = 0; c < columnCount; c++) {
                        // Each column is added with an empty name, which DataTable replaces with
                        // its own default names, so the columns do not clash.
                        dt.Columns.Add("", typeof(System.String));
                    }
                    for (System.Int32 r = 0; r < rows.Count; r++) {
                        var row = dt.NewRow();
                        for (var c = 0; c < columnCount; c++) {
                            row[c] = rows[r][c];
                        }
                        dt.Rows.Add(row);
                    }
                    // An empty array or a non-array result leaves ListResult as it was.
                    if (DataContext is FenritorWebServiceViewModel model)
                        model.ListResult = dt;
                }
            }
        }
    }
}
