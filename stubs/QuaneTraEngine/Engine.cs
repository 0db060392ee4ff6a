// Stand-in for the QuaneTra label print engine (COM automation server, not available here):
// the machine the engine prints on and the engine's root object with its options.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace QuaneTraEngine
{
    /// <summary>
    /// What the engine sees of its machine and what it was asked to do there: its printers
    /// ("name,port"; internal ones are the engine's own, Windows ones the spooler's), the drivers
    /// (family and models) it can add a printer with, ports, trays, and every label printed.
    /// Shared by all the engines started on it, as one machine's printers are.
    /// </summary>
    public class Machine
    {
        public readonly List<string> InternalPrinters = new List<string>();
        public readonly List<string> WindowsPrinters = new List<string>();
        public readonly Dictionary<string, string[]> Drivers = new Dictionary<string, string[]>();
        public readonly List<string> Ports = new List<string>();
        public readonly List<string> TcpIpPorts = new List<string>();
        /// <summary>Tray names by printer name (the part before the port).</summary>
        public readonly Dictionary<string, string[]> Trays = new Dictionary<string, string[]>(StringComparer.OrdinalIgnoreCase);
        public readonly List<PrintedJob> Jobs = new List<PrintedJob>();
        public readonly List<string> Opened = new List<string>();
        public int Started;

        internal IEnumerable<string> AllPrinters => InternalPrinters.Concat(WindowsPrinters);

        /// <summary>
        /// The printer a name means: its full name ("name,port") or its name alone, ignoring case.
        /// </summary>
        internal string Find(string name)
        {
            return AllPrinters.FirstOrDefault(p => string.Equals(p, name, StringComparison.OrdinalIgnoreCase)
                || string.Equals(p.Split(',')[0], name, StringComparison.OrdinalIgnoreCase));
        }
    }

    /// <summary>
    /// A label the engine printed, as it was asked for.
    /// </summary>
    public class PrintedJob
    {
        public string Label;
        public string Printer;
        public string Tray;
        public int Quantity;
        public int LabelCopy;
        public int PageCopy;
        public string JobName;
        public string PdfFile;
        public Dictionary<string, string> Variables;
    }

    /// <summary>
    /// The engine's root object: opens label files (a label file lists its variables, one
    /// "NAME=value" a line), hands out its options, printer system and label archive, and keeps
    /// its process default printer and last error.
    /// </summary>
    public class Application : DispatchObject
    {
        internal readonly Machine Machine;
        internal string ProcessDefaultPrinter = string.Empty;
        internal short LastError;
        private readonly Options _options = new Options();
        private readonly ProductInfos _productInfos = new ProductInfos();

        public Application(Machine machine)
        {
            Machine = machine;
            PID = 4000 + ++machine.Started;
        }

        public int PID { get; }
        public bool UsedAsEngine { get; private set; }
        public bool Quitted { get; private set; }
        public bool EnableEvents { get; set; }
        public string DefaultExt => ".lbl";
        public int Count => Documents.Count(d => d.IsOpen);
        public Options Options => _options;
        public ProductInfos ProductInfos => _productInfos;
        public Document ActiveDocument => Documents.LastOrDefault(d => d.IsOpen);
        internal readonly List<Document> Documents = new List<Document>();

        public void SetUseAsEngine(int value) => UsedAsEngine = value != 0;

        public void Quit() => Quitted = true;

        public Document OpenDocument(string fileName, bool readOnly)
        {
            if (!File.Exists(fileName))
            {
                LastError = 2;
                return null;
            }
            Machine.Opened.Add(fileName);
            var document = new Document(this, fileName);
            Documents.Add(document);
            return document;
        }

        /// <summary>The time the label file was last written, or nothing when there is no such file.</summary>
        public object DocumentStatus(string fileName)
        {
            return File.Exists(fileName) ? (object)File.GetLastWriteTime(fileName) : null;
        }

        public PrinterSystem PrinterSystem() => new PrinterSystem(this);

        public LabelArchive LabelArchive() => new LabelArchive();

        public short GetLastError() => LastError;

        public string ErrorMessage(short errorCode)
        {
            switch (errorCode)
            {
                case 0: return string.Empty;
                case 2: return "File not found.";
                case 3: return "Printer not found.";
                default: return "Error " + errorCode + ".";
            }
        }
    }

    public class Options : DispatchObject
    {
        public bool LoadPrinter { get; set; }
        public bool LoadPrinterSetup { get; set; }
        public bool OpenMergeDatabase { get; set; }
        public string DefaultDocumentPath { get; set; }
        public string DefaultImagePath { get; set; }
        public string DefaultUserSettingsPath { get; set; }
        public string DefaultSharedVarPath { get; set; }
        public string DefaultSpecificFormulasPath { get; set; }
        public string DefaultPrintOutPath { get; set; } = string.Empty;
        public short MeasureSystem { get; set; }
        public bool TrayNotification { get; set; }
        public bool EnableTestPrinting { get; set; }
    }

    public class ProductInfos : DispatchObject
    {
        public short Addon { get; set; }
    }

    /// <summary>
    /// The label archive is a server of its own that isn't here: never available, no login.
    /// </summary>
    public class LabelArchive : DispatchObject
    {
        public bool Available => false;
        public bool Connected => false;
        public string Version => string.Empty;
        public int HistoryMask { get; set; }
        public bool Connect(string user, string password, string client, int flags) => false;
        public bool Reprint(string reprintData) => false;
        public bool Disconnect() => false;
        public Array GetCategories(string server, string source) => null;
        public bool CreateDocumentPreview(long labelId, long variableSet, string imagePath) => false;
    }
}
