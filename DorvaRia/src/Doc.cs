// ********************************************************* //
// Namespace: DorvaRia                                       //
// Class: Doc   (structure d'un document ou sous-structure)   //
// ********************************************************* //
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;

using DorvaRia.Enums;
using DorvaRia.Interfaces;
using DorvaRia.Properties;

namespace DorvaRia
{
	/// <summary>
	/// Structure d'un document (ou d'une sous-structure de zone) : l'étendue analysée (Min, Max
	/// ou le noeud XML Ref), l'entête, le pied et la coupure entre blocs, le bloc modèle
	/// AnyBlock, les blocs trouvés par ScanAll, les cibles et les réglages de la structure
	/// dynamique (affectations, entêtes et tableaux).
	/// </summary>
	public class Doc
	{
		private const byte ClassVersion = 1;

		public IMiner Owner { get; private set; }

		public int Min { get; set; }					// premier index analysé
		public int Max { get; set; }					// dernier index analysé (1 = XML chargé)
		public XmlNode Ref { get; set; }				// noeud XML de la structure
		public XmlNamespaceManager XmlNamespaceManager { get; set; }

		public Position Header { get; set; }			// fin de l'entête
		public Position Footer { get; set; }			// début du pied
		public Position Break { get; set; }				// fin d'un bloc (XML: XPath des blocs)

		public Block AnyBlock { get; set; }				// bloc modèle
		public List<Block> Blocks { get; set; }			// blocs trouvés par ScanAll
		public Amas<Target> Targets { get; private set; }

		// Structure dynamique
		public bool IsDynamic { get; set; }
		public bool DoubleRule { get; set; }			// fin d'affectation doublée = littérale
		public string DynAStart { get; set; }			// affectation : début, fin, séparateur
		public string DynAEnd { get; set; }
		public string DynASep { get; set; }
		public string DynHStart { get; set; }			// entête de tableau : début, fin
		public string DynHEnd { get; set; }
		public string DynTStart { get; set; }			// ligne de tableau : début, fin, séparateur
		public string DynTEnd { get; set; }
		public string DynTSep { get; set; }
		public string DynBreak { get; set; }			// fin de bloc

		/// <summary>
		/// Noms des variables que donnent les zones directes, sous-structures comprises
		/// </summary>
		public List<string> FieldsNames
		{
			get
			{
				List<string> names = new List<string>();
				foreach (Zone z in AnyBlock.Zones.Objects)
				{
					if (z.Direct)
						names.Add(z.Name);
					else if (z.Part != null)
						names.AddRange(z.Part.FieldsNames);
				}
				return names;
			}
		}

		// CONSTRUCTORS//

		//Default
		public Doc(IMiner owner)
		{
			Owner = owner;
			Header = new Position(owner);
			Footer = new Position(owner);
			Break = new Position(owner);
			AnyBlock = new Block(owner);
			Blocks = new List<Block>();
			Targets = new Amas<Target>();
			DynAStart = DynAEnd = DynASep = DynHStart = DynHEnd = string.Empty;
			DynTStart = DynTEnd = DynTSep = DynBreak = string.Empty;
		}

		//Copy
		public Doc(Doc that)
		{
			Owner = that.Owner;
			Min = that.Min;
			Max = that.Max;
			Ref = that.Ref;
			XmlNamespaceManager = that.XmlNamespaceManager;
			Header = new Position(that.Header);
			Footer = new Position(that.Footer);
			Break = new Position(that.Break);
			AnyBlock = new Block(that.AnyBlock);
			Blocks = new List<Block>();
			Targets = new Amas<Target>();
			foreach (Target t in that.Targets.Objects)
				Targets.Add(new Target(t));
			IsDynamic = that.IsDynamic;
			DoubleRule = that.DoubleRule;
			DynAStart = that.DynAStart;
			DynAEnd = that.DynAEnd;
			DynASep = that.DynASep;
			DynHStart = that.DynHStart;
			DynHEnd = that.DynHEnd;
			DynTStart = that.DynTStart;
			DynTEnd = that.DynTEnd;
			DynTSep = that.DynTSep;
			DynBreak = that.DynBreak;
		}

		// METHODS //

		public string Summary(int indent)
		{
			StringBuilder str = new StringBuilder();
			string tab = new string('\t', indent);
			str.Append(tab).Append(Resources.HeaderText).Append(" = ").Append(Header.Name).Append(Environment.NewLine);
			str.Append(tab).Append(Resources.FooterText).Append(" = ").Append(Footer.Name).Append(Environment.NewLine);
			str.Append(tab).Append(Resources.BreakText).Append(" = ").Append(Break.Name).Append(Environment.NewLine);
			if (IsDynamic)
			{
				str.Append(tab).Append(Resources.DynamicText).Append(Environment.NewLine);
				str.Append(tab).Append('\t').Append(Resources.AssignmentsText).Append(" = ").Append(Core.AsFlag2(DynAStart)).Append(" | ").Append(Core.AsFlag2(DynASep)).Append(" | ").Append(Core.AsFlag2(DynAEnd)).Append(Environment.NewLine);
				str.Append(tab).Append('\t').Append(Resources.TableHeaderText).Append(" = ").Append(Core.AsFlag2(DynHStart)).Append(" | ").Append(Core.AsFlag2(DynHEnd)).Append(Environment.NewLine);
				str.Append(tab).Append('\t').Append(Resources.TableRowText).Append(" = ").Append(Core.AsFlag2(DynTStart)).Append(" | ").Append(Core.AsFlag2(DynTSep)).Append(" | ").Append(Core.AsFlag2(DynTEnd)).Append(Environment.NewLine);
				str.Append(tab).Append('\t').Append(Resources.BreakText).Append(" = ").Append(Core.AsFlag2(DynBreak)).Append(Environment.NewLine);
			}
			if (Targets.Count > 0)
			{
				str.Append(tab).Append(Resources.TargetsText).Append(Environment.NewLine);
				str.Append(Targets.Summary(indent + 1, "=", Environment.NewLine, false, true));
			}
			str.Append(Environment.NewLine);
			str.Append(AnyBlock.Summary(indent));
			return str.ToString();
		}

		public string SummaryXml()
		{
			StringBuilder str = new StringBuilder();
			str.Append("<Header title='").Append(Resources.HeaderText).Append("'><![CDATA[").Append(Header.Name).Append("]]></Header>").Append(Environment.NewLine);
			str.Append("<Footer title='").Append(Resources.FooterText).Append("'><![CDATA[").Append(Footer.Name).Append("]]></Footer>").Append(Environment.NewLine);
			str.Append("<Break title='").Append(Resources.BreakText).Append("'><![CDATA[").Append(Break.Name).Append("]]></Break>").Append(Environment.NewLine);
			if (IsDynamic)
			{
				str.Append("<Dynamic title='").Append(Resources.DynamicText).Append("'>").Append(Environment.NewLine);
				str.Append("<Assignment start='").Append(Core.AsFlag2(DynAStart)).Append("' separator='").Append(Core.AsFlag2(DynASep)).Append("' end='").Append(Core.AsFlag2(DynAEnd)).Append("' />").Append(Environment.NewLine);
				str.Append("<TableHeader start='").Append(Core.AsFlag2(DynHStart)).Append("' end='").Append(Core.AsFlag2(DynHEnd)).Append("' />").Append(Environment.NewLine);
				str.Append("<TableRow start='").Append(Core.AsFlag2(DynTStart)).Append("' separator='").Append(Core.AsFlag2(DynTSep)).Append("' end='").Append(Core.AsFlag2(DynTEnd)).Append("' />").Append(Environment.NewLine);
				str.Append("<Break>").Append(Core.AsFlag2(DynBreak)).Append("</Break>").Append(Environment.NewLine);
				str.Append("</Dynamic>").Append(Environment.NewLine);
			}
			str.Append("<Targets title='").Append(Resources.TargetsText).Append("'>").Append(Environment.NewLine);
			str.Append(Targets.SummaryXml("Target", "Name", true, false, "Document", false, true));
			str.Append("</Targets>").Append(Environment.NewLine);
			str.Append(AnyBlock.SummaryXml());
			return str.ToString();
		}

		/// <summary>
		/// Layout: version byte, dynamic and double-rule flags (Int16 -1/0), the nine dynamic
		/// markers as variant strings, header, footer and break positions, the model block, then
		/// the target count and each target. DeSerialize reads in the same order.
		/// </summary>
		public void Serialize(BinaryWriter w)
		{
			w.Write(ClassVersion);
			w.Write((short)(IsDynamic ? -1 : 0));
			w.Write((short)(DoubleRule ? -1 : 0));
			Variant.Write(w, DynAStart);
			Variant.Write(w, DynAEnd);
			Variant.Write(w, DynASep);
			Variant.Write(w, DynHStart);
			Variant.Write(w, DynHEnd);
			Variant.Write(w, DynTStart);
			Variant.Write(w, DynTEnd);
			Variant.Write(w, DynTSep);
			Variant.Write(w, DynBreak);
			Header.Serialize(w);
			Footer.Serialize(w);
			Break.Serialize(w);
			AnyBlock.Serialize(w);
			w.Write(Targets.Count);
			foreach (Target t in Targets.Objects)
				t.Serialize(w);
		}

		public void DeSerialize(BinaryReader r)
		{
			byte v = r.ReadByte();
			if (v != ClassVersion) return;
			IsDynamic = r.ReadInt16() != 0;
			DoubleRule = r.ReadInt16() != 0;
			DynAStart = Variant.Read(r, string.Empty);
			DynAEnd = Variant.Read(r, string.Empty);
			DynASep = Variant.Read(r, string.Empty);
			DynHStart = Variant.Read(r, string.Empty);
			DynHEnd = Variant.Read(r, string.Empty);
			DynTStart = Variant.Read(r, string.Empty);
			DynTEnd = Variant.Read(r, string.Empty);
			DynTSep = Variant.Read(r, string.Empty);
			DynBreak = Variant.Read(r, string.Empty);
			Header = new Position(Owner);
			Header.DeSerialize(r);
			Footer = new Position(Owner);
			Footer.DeSerialize(r);
			Break = new Position(Owner);
			Break.DeSerialize(r);
			AnyBlock = new Block(Owner);
			AnyBlock.DeSerialize(r);
			Blocks = new List<Block>();
			Targets = new Amas<Target>();
			int n = r.ReadInt32();
			while (n-- > 0)
			{
				Target t = new Target(string.Empty, string.Empty);
				t.DeSerialize(r);
				Targets.Add(t);
			}
		}
	}
}
