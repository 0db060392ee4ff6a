/*
 * Holds a map's settings: work file, test filter, aliases, column widths and the list of
 * filtrations, owned by a Miner. ListFilters rebuilds the filtration list for the owner's product
 * while keeping earlier active ones. Serialize and DeSerialize write and read the same binary
 * layout field by field, so their orders must stay in step. Paths are stored relative to the map
 * file's folder, and column widths are stored in twips but kept in pixels.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using DorvaRia.Enums;

namespace DorvaRia
{
    /// <summary>
    /// Contains Map Description
    /// </summary>
    public class Map
    {
        /// <summary>
        /// Written first; DeSerialize stops after its reset step when the stored byte differs.
        /// </summary>
        private const byte ClassVersion = 0x01;
        public Miner Owner { get; private set; }
        public int RequestedFeatures { get; set; }
        public string WorkFile { get; set; }
        public string TestFilter { get; set; }
        public Amas<Filtration> Filtrations
        {
            get { return _filtrations; }
        }
        public Amas<string> Aliases
        {
            get { return _aliases; }
        }
        public List<int> ColumnsWidth
        {
            get { return _columnsWidth; }
        }

        private Amas<Filtration> _filtrations = new Amas<Filtration>();
        private readonly Amas<string> _aliases = new Amas<string>();
        private List<int> _columnsWidth = new List<int>();

        public Map(Miner owner)
        {
            Owner = owner;
            TestFilter = string.Empty;
            WorkFile = string.Empty;
            // Default column widths in pixels; ListFilters then builds the default filtrations,
            // keeping nothing because the list is still empty.
            _columnsWidth.AddRange(new[] { 20, 85, 85, 75, 75, 85 });
            ListFilters();
        }

        /// <summary>
        /// Snapshots the active filtrations, rebuilds the standard set, and copies Active and
        /// Params back by code. Snapshotted codes not in the new set are dropped.
        /// </summary>
        public void ListFilters()
        {
            Amas<Filtration> xf = new Amas<Filtration>();
            foreach (Filtration f in _filtrations.Objects)
                if (f.Active)
                    xf.Add(f.Code.ToString(), f);

            _filtrations = new Amas<Filtration>();
            _filtrations.Add(FiltrationIndex.TabToSpaces.ToString(), new Filtration(FiltrationIndex.TabToSpaces));
            _filtrations.Add(FiltrationIndex.OEMtoAnsi.ToString(), new Filtration(FiltrationIndex.OEMtoAnsi));
            _filtrations.Add(FiltrationIndex.SpecialEncoding.ToString(), new Filtration(FiltrationIndex.SpecialEncoding));
            _filtrations.Add(FiltrationIndex.StringToString.ToString(), new Filtration(FiltrationIndex.StringToString));
            // XSFtoText is offered only when the owner's product has the XSF bit.
            if ((Owner.Product & (Int32)Products.XSF) == (Int32)Products.XSF)
                _filtrations.Add(FiltrationIndex.XSFtoText.ToString(), new Filtration(FiltrationIndex.XSFtoText));
            _filtrations.Add(FiltrationIndex.XMLtoText.ToString(), new Filtration(FiltrationIndex.XMLtoText));

            foreach (Filtration e in xf.Objects)
            {
                Filtration f = _filtrations[e.Code.ToString()];
                if (f == null) continue;
                f.Active = e.Active;
                f.Params = e.Params;
            }
        }

        public string Summary()
        {
            StringBuilder s = new StringBuilder();
            // Plain-text report stamped with the current date and time, followed by the name, test
            // set, work file and aliases.
            s.AppendFormat(Properties.Resources.PrintOnPatternText, DateTime.Now.ToShortDateString(), DateTime.Now.ToShortTimeString()).Append(Environment.NewLine).Append(Environment.NewLine);
            s.Append(Properties.Resources.NameText).Append(" : ").Append(Path.GetFileName(Owner.MapFilename)).Append(Environment.NewLine);
            s.Append(Properties.Resources.TestSetText).Append(" : ").Append(TestFilter).Append(Environment.NewLine);
            s.Append(Properties.Resources.WorkFileText).Append(" : ").Append(WorkFile).Append(Environment.NewLine);
            s.Append("Alias:").Append(Environment.NewLine);
            s.Append(Aliases.Summary(1,"<",Environment.NewLine,false,false)).Append(Environment.NewLine);
            return s.ToString();
        }

        public string SummaryXml()
        {
            StringBuilder s = new StringBuilder();
            s.Append("<Datetime>").Append(Environment.NewLine);
            s.Append("<Date>").Append(DateTime.Now.ToShortDateString()).Append("</Date>").Append(Environment.NewLine);
            s.Append("<Time>").Append(DateTime.Now.ToShortTimeString()).Append("</Time>").Append(Environment.NewLine);
            s.Append("</Datetime>").Append(Environment.NewLine);
            // Values go inside CDATA sections; titles are inserted raw into single-quoted
            // attributes.
            s.Append("<Filename title='").Append(Properties.Resources.NameText).Append("'><![CDATA[").Append(Path.GetFileName(Owner.MapFilename)).Append("]]></Filename>").Append(Environment.NewLine);
            s.Append("<Filter title='").Append(Properties.Resources.TestSetText).Append("'><![CDATA[").Append(TestFilter).Append("]]></Filter>").Append(Environment.NewLine);
            s.Append("<Workfile title='").Append(Properties.Resources.WorkFileText).Append("'><![CDATA[").Append(WorkFile).Append("]]></Workfile>").Append(Environment.NewLine);
            s.Append("<Alias>").Append(Environment.NewLine);
            s.Append(Aliases.SummaryXml("Alias","Variable",true,false, string.Empty, false, false));
            s.Append("</Alias>").Append(Environment.NewLine);
            return s.ToString();
        }

        public void Serialize(BinaryWriter w)
        {
            var dir = Path.GetDirectoryName(Owner.MapFilename);
            // The field order here must match DeSerialize exactly. The product slot is always
            // written as Int32 0, and the script fields are fixed values.
            w.Write(ClassVersion);
            Variant.Write(w, Core.Relative(WorkFile, dir));
            Variant.Write(w, Core.Relative(TestFilter, dir));
            Variant.Write(w, "Script"); // ScriptFilename
            w.Write((Int16)0); // ScriptType
            w.Write((Int32)Owner.MapType);
            w.Write(0); // Product(XSF/TXT/PRN)
            Variant.Write(w, new object[]{(Int16)0,(Int16)0}); //nMonoFontSize,nOrigine Dx
            Variant.Write(w, new object[]{(Int16)0}); //Dy
            Variant.Write(w, string.Empty); // Exception Filename
            Variant.Skip(w); // Skip ????
            List<int> lTemp = new List<int>(_columnsWidth);
            for (int i = 0; i < _columnsWidth.Count; ++i)
            {
                // Pixels at 96 dpi converted to twips (1440 per inch), rounded; e.g. 85 → 1275.5 →
                // 1275 (Convert rounds half to even), 20 → 300.
                lTemp[i] = Convert.ToInt32(1440 * _columnsWidth[i]/96.0 + 0.5);
            }
            Variant.Write(w, lTemp);
            Variant.Write(w, Owner.WrapChar);
            w.Write(Owner.WrapWidth);

            // Each alias is written value first, then key.
            w.Write(Aliases.Count);  // Alias
            for (int i = 0; i < Aliases.Count; ++i)
            {
                Variant.Write(w, Aliases.Objects[i]);
                Variant.Write(w, Aliases.Keys[i]);
            }

            w.Write(_filtrations.Count); //Filtration
            foreach (Filtration f in _filtrations.Objects)
            {
                f.Serialize(w);
            }
        }

        /// <summary>
        /// Aliases are cleared and all filtrations deactivated before the version check, so a
        /// version mismatch leaves an empty, inactive configuration.
        /// </summary>
        public void DeSerialize(BinaryReader r)
        {
            string dir = Path.GetDirectoryName(Owner.MapFilename);
            byte version = r.ReadByte();
            _aliases.Clear();
            foreach (Filtration f in _filtrations.Objects)
                f.Active = false;

            if (version != ClassVersion) return;
            // Stored relative paths are resolved against the map file's folder; a missing test
            // filter defaults to "*.*".
            WorkFile = Core.Absolute(Variant.Read(r, string.Empty), dir);
            TestFilter = Core.Absolute(Variant.Read(r, "*.*"), dir);
            Variant.Skip(r);            // ScriptFilename
            r.ReadInt16();              // ScriptType
            Owner.MapType = (MapTypes)r.ReadInt32();
            // Read only to advance past the product field.
            int prod = r.ReadInt32();   // Product(XSF/PRN/TXT)
            Variant.Skip(r);            // nMonoFontSize nOrigine Dx
            Variant.Skip(r);            // Dy
            Variant.Skip(r);            // Exception Filename 
            Variant.Skip(r);            // Skip ????
            _columnsWidth = Variant.Read(r, _columnsWidth);
            for (int i = 0; i < _columnsWidth.Count; ++i)
            {
                // Twips back to pixels, the inverse of Serialize: 1275 → 85.
                _columnsWidth[i] = Convert.ToInt32(96 * _columnsWidth[i] / 1440.0 + 0.5);
            }
            Owner.WrapChar = Variant.Read(r, Environment.NewLine);
            Owner.WrapWidth = r.ReadInt32();
            int countitems = r.ReadInt32();  // Alias
            while (countitems-- > 0)
            {
                // Each alias is read as value then key, mirroring Serialize; the remaining count
                // is passed to Variant.Read as the default value.
                string s1 = Variant.Read(r, countitems.ToString()); // value
                string s2 = Variant.Read(r, countitems.ToString()); // key
                Aliases.Add(s2, s1);
            }
            countitems = r.ReadInt32(); //Filtration
            while (countitems-- > 0)
            {
                Filtration f = new Filtration();
                f.DeSerialize(r);
                // An active XSFtoText filtration in the file flags XSF in RequestedFeatures.
                if (f.Code == FiltrationIndex.XSFtoText && f.Active)
                    RequestedFeatures |= (Int32)Products.XSF;
                // Each read filtration replaces the entry with the same code.
                Filtrations.ChangeValue(f.Code.ToString(), f);
            }
        }

    }
}
