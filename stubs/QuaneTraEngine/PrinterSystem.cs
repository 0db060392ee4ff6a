// Stand-in for the QuaneTra label print engine (COM automation server, not available here):
// its printer system and the printer of a document.
using System;
using System.Collections.Generic;
using System.Linq;

namespace QuaneTraEngine
{
    /// <summary>
    /// The machine's printers as the engine manages them: lists, adds, renames, removes printers
    /// and changes their ports, on the machine the engine runs on.
    /// </summary>
    public class PrinterSystem : DispatchObject
    {
        private readonly Application _engine;

        internal PrinterSystem(Application engine)
        {
            _engine = engine;
        }

        private Machine Machine => _engine.Machine;

        /// <summary>1: the engine's own printers, 2: the Windows printers, 3: both.</summary>
        public StringList Printers(int kind)
        {
            return new StringList(kind == 1 ? Machine.InternalPrinters : kind == 2 ? Machine.WindowsPrinters : Machine.AllPrinters);
        }

        public StringList Families() => new StringList(Machine.Drivers.Keys);

        public StringList Models(string family) => new StringList(Machine.Drivers.TryGetValue(family, out var models) ? models : new string[0]);

        public StringList Ports() => new StringList(Machine.Ports);

        public StringList GetTcpIpPorts() => new StringList(Machine.TcpIpPorts);

        public void SetTcpIpPorts(object[] ports)
        {
            Machine.TcpIpPorts.Clear();
            Machine.TcpIpPorts.AddRange(ports.Select(p => p.ToString()));
        }

        /// <summary>
        /// Adds a printer of the given model on the port (a network port is made when it is a
        /// direct address) and gives the port's name, or nothing for a model no driver has.
        /// </summary>
        public string Add(string model, string port, bool directAccess)
        {
            if (!Machine.Drivers.Values.Any(models => models.Contains(model)))
                return string.Empty;
            string portName = directAccess ? @"\\" + port : port;
            Machine.InternalPrinters.Add(model + "," + portName);
            return portName;
        }

        public void Remove(string printer)
        {
            string found = Machine.Find(printer);
            if (found != null && !Machine.InternalPrinters.Remove(found))
                Machine.WindowsPrinters.Remove(found);
        }

        /// <summary>Renames a printer and keeps its port.</summary>
        public void Rename(string oldName, string newName)
        {
            string found = Machine.Find(oldName);
            if (found == null)
                return;
            var list = Machine.InternalPrinters.Contains(found) ? Machine.InternalPrinters : Machine.WindowsPrinters;
            list[list.IndexOf(found)] = newName + found.Substring(found.IndexOf(','));
        }

        public void ChangePort(string printer, string port, bool directAccess)
        {
            string found = Machine.Find(printer);
            if (found == null)
                return;
            var list = Machine.InternalPrinters.Contains(found) ? Machine.InternalPrinters : Machine.WindowsPrinters;
            list[list.IndexOf(found)] = found.Split(',')[0] + "," + (directAccess ? @"\\" + port : port);
        }

        public void FlushCache()
        {
        }

        public string DefaultPrinter => _engine.ProcessDefaultPrinter;

        public bool SetDefaultPrinter(string printer)
        {
            string found = Machine.Find(printer);
            if (found == null)
                return false;
            _engine.ProcessDefaultPrinter = found;
            return true;
        }
    }

    /// <summary>A list of names, counted and read from 1 as the engine's collections are.</summary>
    public class StringList : DispatchObject
    {
        private readonly string[] _items;

        internal StringList(IEnumerable<string> items)
        {
            _items = items.ToArray();
        }

        public short Count => (short)_items.Length;

        public string Item(int index) => _items[index - 1];
    }

    /// <summary>
    /// The printer a document prints on, with the tray and settings it was given.
    /// </summary>
    public class Printer : DispatchObject
    {
        private readonly Document _document;

        internal Printer(Document document)
        {
            _document = document;
        }

        public string FullName => _document.PrinterName;

        public bool SwitchToEx(string printerName, string portName, bool directAccess, int flags)
        {
            string found = _document.Engine.Machine.Find(string.IsNullOrEmpty(portName) ? printerName : printerName + "," + portName);
            if (found == null)
            {
                _document.Engine.LastError = 3;
                return false;
            }
            _document.PrinterName = found;
            return true;
        }

        public void SetTray(string trayName) => _document.Tray = trayName;

        public bool SetParameter(object name, object value)
        {
            _document.PrinterSettings[name.ToString()] = value;
            return true;
        }

        public void SetDevMode(object devMode) => _document.PrinterSettings["DevMode"] = devMode;

        public object[] GetTrayNames()
        {
            return _document.Engine.Machine.Trays.TryGetValue(FullName.Split(',')[0], out var trays) ? trays.Cast<object>().ToArray() : null;
        }
    }
}
