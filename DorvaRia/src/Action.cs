// ********************************************************* //
// Namespace: DorvaRia                                       //
// Class: Action   (standard action)                         //
// ********************************************************* //

using System;
using System.Text;
using System.Xml;

using DorvaRia.Interfaces;
using DorvaRia.Properties;

using BW = System.IO.BinaryWriter;
using BR = System.IO.BinaryReader;

namespace DorvaRia
{
    /// <summary>
    /// A named effect (Proc) that starts at a Start position. Its parameter values are held in
    /// Args, and ProcName holds display text built from the effect's template.
    /// </summary>
    public class Action
    {
        /// <summary>
        /// Serialize writes this as the first byte. DeSerialize accepts versions 1 and 2, and
        /// converts the effect codes found in version 1 streams.
        /// </summary>
        private const byte ClassVersion = 2;

        public IMiner Owner { get; private set; }
        public string Name { get; set; }
        public Position Start { get; private set; }
        private Enums.FxCode _proc;
        public Enums.FxCode Proc
        {
            get { return _proc; }
            set
            {
                try
                {
                    _proc = value;
                    // Args is one slot longer than the effect's parameter list. Slot 0 is reserved
                    // and set to 0, and slots 1..n take each parameter's default in order, so an
                    // effect with two parameters gives {0, default1, default2}. Effect.effects is
                    // indexed by the FxCode's numeric value.
                    Args = new object[Effect.effects[(int)_proc].Params.Count + 1];
                    Args[0] = 0;
                    int i = 1;
                    foreach (Parameter p in Effect.effects[(int)_proc].Params)
                        Args[i++] = p.Default;
                }
                catch (Exception) { }
            }
        }
        public int Length { get; private set; }
        private int _prioritize;
        public bool Priority
        {
            // Only SetControl and SetValue can report true, and only when the stored flag is 1.
            // The setter stores 1 for true and 2 for false. A flag of 0, as left by the default
            // constructor, also reads as false.
            get { return Proc == Enums.FxCode.SetControl || Proc == Enums.FxCode.SetValue ? _prioritize == 1 : false; }
            set { _prioritize = value ? 1 : 2; }
        }
        public bool Found { get; set; }
        public object[] Args { get; private set; }      // parameter values
        public string ProcName { get; set; }
        /// <summary>
        /// Evaluates to 264 for Emb maps and 520 for every other map type.
        /// </summary>
        public int LocateAs { get { return (Owner.MapType == Enums.MapType.Emb ? 256 : 512) + 8; } }
        public XmlNode Ref { get; set; }

        // CONSTRUCTORS//

        //Default
        public Action(IMiner owner)
        {
            Owner = owner;
            ProcName = string.Empty;
            // Two slots until Proc is assigned: the reserved slot 0 plus one argument.
            Args = new object[] { 0, 0 };
            Found = false;
            _prioritize = 0;
            Length = 0;

            Start = new Position(Owner);
            Name = "action";
        }

        //Copy
        public Action(Action that)
        {
            Owner = that.Owner;
            ProcName = that.ProcName;
            // Assigning Proc just below replaces this array with one sized and defaulted for the
            // effect. The copy loop then fills only the slots both arrays have: surplus source
            // values are dropped, and any slots the source lacks keep the effect defaults.
            Args = new object[] { 0, 0 };
            Name = that.Name;
            Start = new Position(that.Start);
            Length = that.Length;
            Found = that.Found;
            Proc = that.Proc;
            // Copying through the property means a source whose Proc is not SetControl or SetValue
            // stores flag 2 here, because its Priority reads false.
            Priority = that.Priority;

            for (int i = 0; i < Args.Length && i < that.Args.Length; i++)
                Args[i] = that.Args[i];
        }

        // METHODS //

        public string Summary(int indent)
        {
            StringBuilder str = new StringBuilder();
            // Every line is prefixed with indent tab characters, so nested summaries line up under
            // their parent.
            string tab = new string('\t', indent);

            str.Append(tab).Append(Resources.ActionText).Append("\"").Append(Name).Append("\"").Append(Environment.NewLine);
            str.Append(tab).Append(Resources.StartText).Append(" = ").Append(Start.Name).Append(Environment.NewLine);
            str.Append(tab).Append(Resources.ProcessText).Append(" = ").Append(ProcName).Append(Environment.NewLine);
           
            return str.ToString();
        }

        public string SummaryXml()
        {
            StringBuilder str = new StringBuilder();

            str.Append("<Name title='").Append(Resources.ActionText).Append("'>").Append(Name).Append("</Name>").Append(Environment.NewLine);
            str.Append("<Start title='").Append(Resources.StartText).Append("'>").Append(Start.Name).Append("</Start>").Append(Environment.NewLine);
            str.Append("<Proc title='").Append(Resources.ProcessText).Append("'>").Append(ProcName).Append("</Proc>").Append(Environment.NewLine);

            return str.ToString();
        }

        public void Serialize(BW w)
        {
            // Stream layout: version byte, name, start position, effect code as Int32, a priority
            // Int32, then the argument array. The priority is 1 or 2 for SetControl/SetValue and 0
            // for other effects. DeSerialize reads the fields in this same order.
            w.Write((byte)ClassVersion);          // class version

            Variant.Write(w, Name);
            Start.Serialize(w);
            w.Write((int)_proc);
            if (Proc == Enums.FxCode.SetControl || Proc == Enums.FxCode.SetValue)
                w.Write(Priority ? 1 : 2);
            else w.Write(0);

            // The argument values are copied into a fresh array and written as one Variant array.
            object[] args = new object[Args.Length];
            for (int i = 0; i < Args.Length; i++)
                args[i] = Args[i];

            Variant.Write(w, args);
        }

        public void DeSerialize(BR r)
        {
            byte v = r.ReadByte();                // class version

            // For an unknown version only the version byte has been read. The action keeps its
            // current fields and just rebuilds ProcName.
            if (v < 1 || v > 2)
            {
                SetProcName();
                return;
            }

            Name = Variant.Read(r, string.Empty);
            Start.DeSerialize(r);
            // A start read as Mark is switched to the ActionMark style. Start slot 0 is reset to
            // 0, and when slot 1 holds a string its length becomes Length.
            if (Start.Code == Enums.SeekCode.Mark)
                Start.ChangeStyle(Enums.SeekCode.ActionMark);
            Start.Param[0] = 0;
            string s = Start.Param[1] as string;
            if (s != null)
                Length = s.Length;

            _proc = ((Enums.FxCode)r.ReadInt32());
            // The Int32 is read in both branches so the stream stays aligned, but only SetControl
            // and SetValue keep it as the priority flag.
            if (Proc == Enums.FxCode.SetControl || Proc == Enums.FxCode.SetValue)
                _prioritize = r.ReadInt32();
            else r.ReadInt32();
            int p = 0;
            object[] args = (object[])(Variant.Read(r));
            // The current Args is replaced only when the stored array is longer. Otherwise the
            // stored values overwrite the leading slots, and later slots keep their previous
            // values.
            if (args.Length > Args.Length)
                Args = new object[args.Length];
            foreach (object o in args)
                Args[p++] = o;

		    // Version 1 codes are mapped onto current ones. FormFeed and Command become NoProcess.
		    // The single-value setters become SetControl, with a fixed control name in slot 1 and
		    // the old value moved to slot 2: SetLabel with {0, "L1"} becomes SetControl with {0,
		    // "@LABEL_NAME", "L1"}.
		    if (v == 1)     // V1 conversions
                switch (_proc)
                {
                    case Enums.FxCode.FormFeed:
                        _proc = Enums.FxCode.NoProcess;            // removed
                        break;

                    case Enums.FxCode.Command:
                        _proc = Enums.FxCode.NoProcess;            // removed
                        break;

                    case Enums.FxCode.SetValue:
                        // Slots 1 and 2 trade places.
                        Args = new object[] { 0, Args[2], Args[1] };
                        break;

                    case Enums.FxCode.SetPrinter:
                        _proc = Enums.FxCode.SetControl;
                        Args = new object[] { 0, "@PRINTER_NAME", Args[1] };
                        break;

                    case Enums.FxCode.SetLabel:
                        _proc = Enums.FxCode.SetControl;
                        Args = new object[] { 0, "@LABEL_NAME", Args[1] };
                        break;

                    case Enums.FxCode.SetQuantity:
                        _proc = Enums.FxCode.SetControl;
                        Args = new object[] { 0, "@LABEL_QUANTITY", Args[1] };
                        break;

                    case Enums.FxCode.SetCopies:
                        _proc = Enums.FxCode.SetControl;
                        Args = new object[] { 0, "@LABEL_COPY", Args[1] };
                        break;

                    case Enums.FxCode.SetPages:
                        _proc = Enums.FxCode.SetControl;
                        Args = new object[] { 0, "@PAGE_COPY", Args[1] };
                        break;

                    case Enums.FxCode.SetCut:
                        _proc = Enums.FxCode.SetControl;
                        Args = new object[] { 0, "@INTERCUT", Args[1] };
                        break;
                }
            // Runs after the conversions, so ProcName reflects the converted effect and arguments.
            SetProcName();
        }

        public void SetProcName()
        {
            // ProcName starts from the effect's Using template, and each "%i%" token is replaced
            // by Core.AsFlag2 of Args[i]. Null arguments leave their token in place, and nothing
            // changes when the effect entry is null. With template "%1% = %2%" and Args {0, "a",
            // "b"}, the result is AsFlag2("a") + " = " + AsFlag2("b").
            Effect e = Effect.effects[(int)_proc];
            if (e == null) return;

            if (Args == null)
                Args = new object[0];
            ProcName = e.Using;
            for (int i = 0; i < Args.Length; i++)
                if (Args[i] != null)
                    ProcName = ProcName.Replace("%" + i.ToString() + "%", Core.AsFlag2(Args[i].ToString()));
        }

    }
}
