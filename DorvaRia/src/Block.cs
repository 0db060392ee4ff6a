// **************************************************** //
// Namespace: DorvaRia                                  //
// Class: Block                                         //
// **************************************************** //
using System;
using System.Xml;
using System.Linq;
using System.Globalization;
using System.Text.RegularExpressions;

using DorvaRia.Interfaces;
using DorvaRia.Enums;
using DorvaRia.Properties;

namespace DorvaRia
{
    /// <summary>
    /// Holds a block's named zones, polyzones, actions and variables, each kept in a
    /// case-insensitive Amas, together with the AutoPrint and KeepData flags and a Start/End pair.
    /// </summary>
    public class Block
    {
        private const byte ClassVersion = 2;
 
        private readonly Amas<Zone> _zones = new Amas<Zone>();
        private readonly Amas<Polyzone> _polyzones = new Amas<Polyzone>();
        private readonly Amas<Action> _actions = new Amas<Action>();
        private Amas<Variable> _variables = new Amas<Variable>();
        private XmlNode _ref;

        public IMiner Owner { get; private set; }
        /// <summary>
        /// Assigning Ref pushes the same node to every zone, polyzone and action before storing it
        /// here; variables do not receive it.
        /// </summary>
        public XmlNode Ref
        {
            get { return _ref; }
            set
            {
                foreach (Zone z in Zones.Objects)
                    z.Ref = value;
                foreach (Polyzone p in Polyzones.Objects)
                    p.Ref = value;
                foreach (Action a in Actions.Objects)
                    a.Ref = value;
                _ref = value;
            }
        }
        public Boolean AutoPrint { get; set; }
        public Boolean KeepData { get; set; }
        public int Start { get; set; }
        public int End { get; set; }
        /// <summary>
        /// Evaluates to 260 for Emb maps and 514 for every other map type.
        /// </summary>
        public int LocateAs { get { return (Owner.MapType == MapType.Emb ? 258 : 512) + 2; } }
        public Amas<Zone> Zones { get { return _zones; } }
        public Amas<Polyzone> Polyzones { get { return _polyzones; } }
        public Amas<Action> Actions { get { return _actions; } }
        public Amas<Variable> Variables { get { return _variables; } set { _variables = value; } }

        // CONSTRUCTORS//

        //Default
        public Block(IMiner owner)
        {
            // New blocks print automatically and keep data. DeSerialize also assumes KeepData for
            // version 1 streams.
            Owner = owner;
            AutoPrint = true;
            KeepData = true;
        }

        //Copy
        public Block(Block that)
        {
            Owner = that.Owner;
            AutoPrint = that.AutoPrint;
            KeepData = that.KeepData;
            // Each collection is refilled with new Zone, Polyzone, Action and Variable instances
            // built by their copy constructors and keyed by each item's Name. The Clear calls act
            // on this new block's still-empty collections.
            Zones.Clear();
            foreach (Zone z in that.Zones.Objects)
                Zones.Add(z.Name, new Zone(z));
            Polyzones.Clear();
            foreach (Polyzone p in that.Polyzones.Objects)
                Polyzones.Add(p.Name, new Polyzone(p));
            Actions.Clear();
            foreach (Action a in that.Actions.Objects)
                Actions.Add(a.Name, new Action(a));
            Variables.Clear();
            foreach (Variable v in that.Variables.Objects)
                Variables.Add(v.Name, new Variable(v));
        }


        // METHODS //

        public string ValidateName(string n)
        {
            string str = string.Empty;
            // Counts leading characters that are neither ASCII letters nor above 0xFF; these are
            // dropped from the result.
            int lchar = n.TakeWhile(c => !((c >= 0x41 && c <= 0x5a) || (c >= 0x61 && c <= 0x7a)) && c <= 0xff).Count();
            // Nothing usable was found (this includes an empty name), so a fresh Random builds a
            // letter-digit-letter name, for example "K3Q".
            if (lchar == n.Length)
            {                            // uniquid
                Random r = new Random();
                str += ((char)(0x41 + r.Next(26))).ToString();
                str += ((char)(0x30 + r.Next(10))).ToString();
                str += ((char)(0x41 + r.Next(26))).ToString();
                return str;
            }
            // The first kept character is copied unchanged, whether it is an ASCII letter or a
            // character above 0xFF.
            str += n[lchar];
            // A one-character name whose only character is kept is complete here.
            if (n.Length == 1) return str;              // fin

            n = n.Substring(lchar + 1);                      // début+1
            // Remaining characters other than space, ASCII letters, digits and characters above
            // 0xFF become '_'. For example, "12 ab-c" skips "12 ", keeps 'a' and yields "ab_c".
            return n.Aggregate(str, (current, c) => current + ((c == ' ' || (c >= 0x41 && c <= 0x5a) || (c >= 0x61 && c <= 0x7a) || (c >= 0x30 && c <= 0x39) || c > 0xff ? c : '_').ToString()));
        }

        public string Summary(int indent)
        {
            string tab = new string('\t', indent);
            // Header lines show both flags and the three collection counts, followed by a blank
            // line.
            string str = tab + Resources.PrintText + " = " + (AutoPrint ? Resources.YesText : Resources.NoText) + Environment.NewLine +
                tab + Resources.KeepText + " = " + (KeepData ? Resources.YesText : Resources.NoText) + Environment.NewLine +
                tab + Resources.ZonesText + " = " + Zones.Count + Environment.NewLine +
                tab + Resources.PolyzonesText + " = " + Polyzones.Count + Environment.NewLine +
                tab + Resources.ActionsText + " = " + Actions.Count + Environment.NewLine + Environment.NewLine;

            // Each zone, then polyzone, then action is listed in collection order under a
            // quoted-name heading, with its own summary one tab deeper.
            str = (Zones.Objects.Aggregate(str, (current, z) => current + (tab + Resources.ZoneText + " \"" + z.Name + "\"" + Environment.NewLine + Environment.NewLine + z.Summary(indent + 1) + Environment.NewLine)));
            str = (Polyzones.Objects.Aggregate(str, (current, p) => current + (tab + Resources.PolyzoneText + " \"" + p.Name + "\"" + Environment.NewLine + Environment.NewLine + p.Summary(indent + 1) + Environment.NewLine)));
            str = (Actions.Objects.Aggregate(str, (current, a) => current + ((tab + Resources.ActionText + " \"" + a.Name + "\"" + Environment.NewLine + Environment.NewLine + a.Summary(indent + 1) + Environment.NewLine))));

            return str;
        }

        public string SummaryXml()
        {
            // Each child's SummaryXml is wrapped in an element carrying its name, grouped under
            // Zones, Polyzones and Actions elements whose count attributes match the collections.
            string str = "<Auto title='" + Resources.PrintText + "'>" + (AutoPrint ? Resources.YesText : Resources.NoText) + "</Auto>" + Environment.NewLine +
                "<Keep title='" + Resources.KeepText + "'>" + (KeepData ? Resources.YesText : Resources.NoText) + "</Keep>" + Environment.NewLine +
                "<Zones count='" + Zones.Count + "'>" + Environment.NewLine;
            str = (Zones.Objects.Aggregate(str, (current, z) => current + "<Zone name='" + z.Name + "'>"+Environment.NewLine + z.SummaryXml() + "</Zone>" + Environment.NewLine));
            str += "</Zones>" + Environment.NewLine;

            str += "<Polyzones count='" + Polyzones.Count + "'>" + Environment.NewLine;
            str = (Polyzones.Objects.Aggregate(str, (current, p) => current + ("<Polyzone name='" + p.Name + "'>"+Environment.NewLine+ p.SummaryXml() + "</Polyzone>" + Environment.NewLine)));
            str += "</Polyzones>\r\n";

            str += "<Actions  count='" + Actions.Count + "'>" + Environment.NewLine;
            str = (Actions.Objects.Aggregate(str, (current, a) => current + ("<Action name='" + a.Name + "'>"+Environment.NewLine+ a.SummaryXml() + "</Action>" + Environment.NewLine)));
            str += "</Actions>" + Environment.NewLine;

            return str;
        }

        public void Serialize(System.IO.BinaryWriter w)
        {
            // Layout: version byte, then AutoPrint and KeepData as Int16 (-1 true, 0 false). Then,
            // for zones, polyzones and actions in turn, an Int32 count followed by each item's own
            // serialization. DeSerialize reads this same order.
            w.Write((byte)ClassVersion);          // class version
            w.Write((Int16)(AutoPrint ? -1 : 0));
            w.Write((Int16)(KeepData ? -1 : 0));

            w.Write(Zones.Count);
            foreach (Zone z in Zones.Objects)
                z.Serialize(w);
            w.Write(Polyzones.Count);
            foreach (Polyzone p in Polyzones.Objects)
                p.Serialize(w);
            w.Write(Actions.Count);
            foreach (Action a in Actions.Objects)
                a.Serialize(w);
        }

        public void DeSerialize(System.IO.BinaryReader r)
        {
            byte v = r.ReadByte();                // class version

            // For an unknown version only the version byte is read, and the block is left as it
            // was.
            if (v < 1 || v > 2)
                return;

            // Any non-zero Int16 reads as true, not only the -1 that Serialize writes.
            AutoPrint = r.ReadInt16() != 0;

            // Version 1 streams carry no KeepData field, so no Int16 is read for it.
            if (v == 1) KeepData = true;     // new since V2
            if (v == 2) KeepData = r.ReadInt16() != 0;

            // Each item is created with this block's Owner and added through Add. A stored name
            // that matches an existing key, ignoring case, replaces that entry instead of adding
            // another.
            int i = r.ReadInt32();
            while (i-- > 0)
            {
                Zone z = new Zone(Owner);
                z.DeSerialize(r);
                Zones.Add(z.Name, z);
            }
            i = r.ReadInt32();
            while (i-- > 0)
            {
                Polyzone p = new Polyzone(Owner);
                p.DeSerialize(r);
                Polyzones.Add(p.Name, p);
            }
            i = r.ReadInt32();
            while (i-- > 0)
            {
                Action a = new Action(Owner);
                a.DeSerialize(r);
                Actions.Add(a.Name, a);
            }
        }

        // créer une nouvelle zone et renvoyer null if exist
        public Zone CreateZone(string name)
        {
            // Returns null when a zone with that name already exists, ignoring case. Otherwise it
            // adds a new zone, sets the zone's Name to match the key and returns it.
            if (Zones.HasKey(name)) return null;
            Zones.Add(name, new Zone(Owner));
            Zones[name].Name = name;
            return Zones[name];
        }

        private static string GetPrefix(string str, out int num)
        {
            // Splits off a trailing run of digits and returns the text before it, with num set one
            // past that number. Without trailing digits, " #" is appended and num starts at 1.
            // "Zone 7" gives prefix "Zone " and 8; "Title" gives "Title #" and 1.
            string match = Regex.Match(str, @"\d+$").Value;          // eclater en lettre et chiffre
            if (match != string.Empty)
            {
                num = int.Parse(match) + 1;                          // renommer avec numéro donné par zone existante
                return str.Substring(0, str.Length - match.Length);
            }
            num = 1;
            return str + " #";                                       // simple rajouter # pour ajouter un chiffre
        }

        // renvoyer un nom unique feed et numéroté
        public string CreateZoneName(string name)
        {
            // Tries prefix plus num, incrementing until no zone uses that key, ignoring case.
            // "Zone 7" yields "Zone 8", or "Zone 9" if "Zone 8" is taken, and so on. Each
            // candidate is assigned to name, which is what is returned.
            int num;
            string prefix = GetPrefix(name, out num);
            while (Zones.HasKey(name = prefix + (num++).ToString(CultureInfo.InvariantCulture))) { }
            return name;
        }

        // créer une nouvelle polyzone et renvoyer null si exist
        public Polyzone CreatePolyzone(string name)
        {
            // Same rule as CreateZone, applied to polyzones: null when the name is taken.
            if (Polyzones.HasKey(name)) return null;
            Polyzones.Add(name, new Polyzone(Owner));
            Polyzones[name].Name = name;
            return Polyzones[name];
        }

        // renvoyer un nom unique numéroter
        public string CreatePolyzoneName(string name)
        {
            // Same numbering as CreateZoneName, checked against polyzone keys: "Poly" gives "Poly
            // #1" unless taken.
            int num;
            string prefix = GetPrefix(name, out num);
            while (Polyzones.HasKey(name = prefix + (num++).ToString(CultureInfo.InvariantCulture))) { }
            return name;
        }

        // créer une nouvelle action et renvoyer null if exist
        public Action CreateAction(string name)
        {
            // Same rule as CreateZone, applied to actions; the new action starts with its default
            // effect and arguments.
            if (Actions.HasKey(name)) return null;
            Actions.Add(name, new Action(Owner));
            Actions[name].Name = name;
            return Actions[name];
        }

        // renvoyer un nom unique numéroter
        public string CreateActionName(string name)
        {
            // Same numbering as CreateZoneName, checked against action keys only, so a name used
            // by a zone is still accepted.
            int num;
            string prefix = GetPrefix(name, out num);
            while (Actions.HasKey(name = prefix + (num++).ToString(CultureInfo.InvariantCulture))) { }
            return name;
        }
        public int FindZoneAt(int position)
        {
            // Returns the insertion-order index of the first zone whose inclusive
            // Start.Value..End.Value range contains position, or -1 when none does. Overlapping
            // zones resolve to the earlier one.
            for (int i = 0; i < Zones.Count; i++)
                if (position >= Zones[i].Start.Value && position <= Zones[i].End.Value) return i;
            return -1;
        }
    }
}
