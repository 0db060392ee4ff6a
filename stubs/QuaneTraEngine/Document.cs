// Stand-in for the QuaneTra label print engine (COM automation server, not available here):
// an open label and what hangs on it (variables, format, data source, objects, print events).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices.ComTypes;

namespace QuaneTraEngine
{
    /// <summary>
    /// A label file opened by the engine. Its variables are the "NAME=value" lines of the file;
    /// printing records a PrintedJob on the machine with the printer, tray, quantities and the
    /// variables' values at that moment, and fails on a printer the machine doesn't have.
    /// </summary>
    public class Document : DispatchObject, IConnectionPointContainer
    {
        internal readonly Application Engine;
        internal string PrinterName;
        internal string Tray;
        internal readonly Dictionary<string, object> PrinterSettings = new Dictionary<string, object>();
        internal bool IsOpen = true;
        private readonly Variables _variables;
        private readonly Format _format = new Format();
        private readonly EventConnection _events = new EventConnection();

        internal Document(Application engine, string fileName)
        {
            Engine = engine;
            FullName = fileName;
            PrinterName = engine.ProcessDefaultPrinter;
            _variables = new Variables(File.ReadAllLines(fileName)
                .Where(line => line.Contains("="))
                .Select(line => new Variable(line.Substring(0, line.IndexOf('=')).Trim(), line.Substring(line.IndexOf('=') + 1))));
        }

        public string FullName { get; }
        public short TriggerForm { get; set; }
        public short ViewOrientation { get; set; }
        public int HorzPrintOffset { get; set; }
        public int VertPrintOffset { get; set; }
        public string PrintName { get; set; } = string.Empty;
        public bool PrintJob { get; set; } = true;
        public List<string> Watermarks { get; } = new List<string>();
        public int Rotation { get; private set; }
        public int FormFeeds { get; private set; }
        public Printer Printer => new Printer(this);
        public Variables Variables => _variables;
        public Format Format => _format;
        public Database Database => new Database();
        public DocObjects DocObjects => new DocObjects();

        public short PrintLabel(int quantity, int labelCopy, int interCut, int pageCopy, int noFrom, string fileName)
        {
            return (short)(Print(quantity, labelCopy, pageCopy, fileName, null) ? 1 : 0);
        }

        public short PrintLabelEx(int quantity, int labelCopy, int interCut, int pageCopy, int noFrom, string fileName, long archivedLabelId)
        {
            return PrintLabel(quantity, labelCopy, interCut, pageCopy, noFrom, fileName);
        }

        public bool PrintLabelToPDF(string fileName, int quantity, int labelCopy, int pageCopy, int noFrom, int percent, int mode, string jobName, long archivedLabelId)
        {
            return Print(quantity, labelCopy, pageCopy, jobName, fileName);
        }

        private bool Print(int quantity, int labelCopy, int pageCopy, string jobName, string pdfFile)
        {
            if (pdfFile == null && Engine.Machine.Find(PrinterName) == null)
            {
                Engine.LastError = 3;
                return false;
            }
            Engine.Machine.Jobs.Add(new PrintedJob
            {
                Label = FullName, Printer = PrinterName, Tray = Tray, Quantity = quantity, LabelCopy = labelCopy, PageCopy = pageCopy,
                JobName = jobName, PdfFile = pdfFile, Variables = _variables.All.ToDictionary(v => v.Name, v => v.Value),
            });
            return true;
        }

        public short FormFeed()
        {
            FormFeeds++;
            return 1;
        }

        public void AddWatermark(string text, int flags)
        {
            Watermarks.Add(text);
        }

        public object[,] ReadVariables(int sourceType)
        {
            var all = _variables.All.ToArray();
            var result = new object[all.Length, 2];
            for (int i = 0; i < all.Length; i++)
            {
                result[i, 0] = all[i].Name;
                result[i, 1] = all[i].Value;
            }
            return result;
        }

        public void WriteVariables(object[,] values)
        {
            for (int i = 0; i <= values.GetUpperBound(0); i++)
            {
                var variable = _variables.GetTargetedVariable((string)values[i, 0]);
                if (variable != null)
                    variable.Value = (string)values[i, 1];
            }
        }

        public void Close(bool save)
        {
            IsOpen = false;
        }

        public string CopyImageToFile(short colors, string extension, short rotation, short percent, string fileName)
        {
            string file = Path.ChangeExtension(fileName.Replace(".xxxx", string.Empty), extension);
            File.WriteAllText(file, string.Join(Environment.NewLine, _variables.All.Select(v => v.Name + "=" + v.Value)));
            return file;
        }

        public void Rotate(int angle)
        {
            Rotation = angle;
        }

        public void EnumConnectionPoints(out IEnumConnectionPoints ppEnum)
        {
            throw new NotSupportedException();
        }

        public void FindConnectionPoint(ref Guid riid, out IConnectionPoint ppCP)
        {
            ppCP = _events;
        }
    }

    /// <summary>The sinks advised on a document's print events (none is raised here).</summary>
    internal class EventConnection : IConnectionPoint
    {
        private readonly Dictionary<int, object> _sinks = new Dictionary<int, object>();
        private int _cookie;

        public void Advise(object pUnkSink, out int pdwCookie)
        {
            pdwCookie = ++_cookie;
            _sinks[pdwCookie] = pUnkSink;
        }

        public void Unadvise(int dwCookie)
        {
            _sinks.Remove(dwCookie);
        }

        public void EnumConnections(out IEnumConnections ppEnum) => throw new NotSupportedException();
        public void GetConnectionInterface(out Guid pIID) => throw new NotSupportedException();
        public void GetConnectionPointContainer(out IConnectionPointContainer ppCPC) => throw new NotSupportedException();
    }

    /// <summary>The label's variables: all of them are free variables.</summary>
    public class Variables : DispatchObject
    {
        internal readonly List<Variable> All;

        internal Variables(IEnumerable<Variable> variables)
        {
            All = variables.ToList();
        }

        public VariableList FormVariables => new VariableList(new Variable[0]);
        public VariableList FreeVariables => new VariableList(All);
        public VariableList DatabaseVariables => new VariableList(new Variable[0]);

        public Variable GetTargetedVariable(string name)
        {
            return All.FirstOrDefault(v => string.Equals(v.Name, name, StringComparison.OrdinalIgnoreCase));
        }
    }

    public class VariableList : DispatchObject
    {
        private readonly Variable[] _items;

        internal VariableList(IEnumerable<Variable> items)
        {
            _items = items.ToArray();
        }

        public short Count => (short)_items.Length;

        public Variable Item(int index) => _items[index - 1];
    }

    public class Variable : DispatchObject
    {
        internal Variable(string name, string value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; }
        public string Value { get; set; }
        public bool CanBeMissing => false;
        public bool CanGetFromPrinter => false;
        public string Category => string.Empty;
        public short DataType => 0;
        public string Description => string.Empty;
        public bool HasDefaultValue => false;
        public int MaxLength => 0;
        public bool MustBeInPickList => false;
        public string QuickPrompt => string.Empty;
        public string SourceName => string.Empty;
        public string SourceType => string.Empty;
        public object PickList() => null;
    }

    public class Format : DispatchObject
    {
        public bool AutomaticMargins { get; set; }
        public bool AutoSize { get; set; }
        public bool Portrait { get; set; } = true;
        public string PaperName { get; set; } = string.Empty;
        public string StockName { get; set; } = string.Empty;
        public string SupportName { get; set; } = string.Empty;
        public string StockType { get; set; } = string.Empty;
        public int ColumnCount { get; set; } = 1;
        public int RowCount { get; set; } = 1;
        public int HorizontalGap { get; set; }
        public int VerticalGap { get; set; }
        public int PageHeight { get; set; } = 600;
        public int PageWidth { get; set; } = 400;
        public int LabelHeight { get; set; } = 600;
        public int LabelWidth { get; set; } = 400;
        public int MarginLeft { get; set; }
        public int MarginTop { get; set; }
        public int SupportType { get; set; }
        public int PaperType { get; set; }
    }

    /// <summary>A label here has no data source: it is never open.</summary>
    public class Database : DispatchObject
    {
        public bool IsOpen => false;
        public string ConnectionString => string.Empty;
        public string QueryFileName => string.Empty;
        public string QueryString => string.Empty;
        public void Close() { }
    }

    /// <summary>A label here has no named objects to change.</summary>
    public class DocObjects : DispatchObject
    {
        public short Count => 0;
        public object Item(object index) => null;
    }
}
