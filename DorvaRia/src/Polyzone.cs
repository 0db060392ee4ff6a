// ********************************************************* //
// Namespace: DorvaRia                                       //
// Class: Polyzone   (zone répétée : paires nom/valeur)       //
// ********************************************************* //
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;

using DorvaRia.Enums;
using DorvaRia.Interfaces;
using DorvaRia.Properties;

namespace DorvaRia
{
	/// <summary>
	/// Zone répétée dans un bloc : chaque élément trouvé entre Start et End donne une variable.
	/// En texte, l'élément est coupé au séparateur en nom et valeur ; en XML le noeud de début
	/// donne le nom et le noeud de fin la valeur. Chaque partie a ses transformations.
	/// </summary>
	public class Polyzone
	{
		private const byte ClassVersion = 1;
		private string _nTransed = string.Empty;
		private string _vTransed = string.Empty;
		private readonly List<Transformation> _nTrans = new List<Transformation>();
		private readonly List<Transformation> _vTrans = new List<Transformation>();
		private readonly Amas<string> _itemsList = new Amas<string>();

		public IMiner Owner { get; private set; }
		public string Name { get; set; }
		public bool Enabled { get; set; }
		public string Separator { get; set; }		// sépare le nom de la valeur (texte)
		public Position Start { get; set; }
		public Position End { get; set; }
		public XmlNode Ref { get; set; }
		public List<Transformation> NTrans { get { return _nTrans; } }
		public List<Transformation> VTrans { get { return _vTrans; } }

		/// <summary>
		/// Eléments trouvés dans le bloc courant (nom transformé, valeur transformée)
		/// </summary>
		public Amas<string> ItemsList { get { return _itemsList; } }

		/// <summary>
		/// Nom du dernier élément, transformé
		/// </summary>
		public string NTransed { get { return _nTransed; } }

		/// <summary>
		/// Valeur du dernier élément, transformée
		/// </summary>
		public string VTransed { get { return _vTransed; } }

		// CONSTRUCTORS//

		//Default
		public Polyzone(IMiner owner)
		{
			Owner = owner;
			Name = string.Empty;
			Enabled = true;
			Separator = "=";
			Start = new Position(Owner);
			End = new Position(Owner);
		}

		//Copy
		public Polyzone(Polyzone that)
		{
			Owner = that.Owner;
			Name = that.Name;
			Enabled = that.Enabled;
			Separator = that.Separator;
			Start = new Position(that.Start);
			End = new Position(that.End);
			NTrans.AddRange(that.NTrans);
			VTrans.AddRange(that.VTrans);
		}

		// METHODS //

		/// <summary>
		/// Elément texte entre Start.Value et End.Value : le nom précède le séparateur, la valeur
		/// le suit. Faux sans séparateur ou si le nom transformé est vide.
		/// </summary>
		public bool GetData()
		{
			string raw = Core.GetDataChars(Owner.SData, Owner.NData, Start.Value, End.Value);
			int p = string.IsNullOrEmpty(Separator) ? -1 : raw.IndexOf(Separator, StringComparison.Ordinal);
			if (p < 0) return false;
			return Keep(raw.Substring(0, p), raw.Substring(p + Separator.Length));
		}

		/// <summary>
		/// Elément XML : le texte du noeud de début est le nom, celui du noeud de fin la valeur
		/// </summary>
		public bool GetData(XmlNode start, XmlNode end)
		{
			if (start == null || end == null) return false;
			return Keep(NodeText(start), NodeText(end));
		}

		private static string NodeText(XmlNode n)
		{
			string s = n.NodeType == XmlNodeType.Element ? n.InnerText : n.Value;
			return s == null ? string.Empty : Core.XmlNormalize(s);
		}

		private bool Keep(string name, string value)
		{
			foreach (Transformation t in NTrans)
				Core.transform[(int)t](ref name);
			foreach (Transformation t in VTrans)
				Core.transform[(int)t](ref value);
			_nTransed = name;
			_vTransed = value;
			if (name.Length == 0) return false;
			ItemsList.Add(name, value);
			return true;
		}

		public string Summary(int indent)
		{
			StringBuilder str = new StringBuilder();
			string tab = new string('\t', indent);
			str.Append(tab).Append(Resources.StartText).Append(" = ").Append(Start.Name).Append(Environment.NewLine);
			str.Append(tab).Append(Resources.EndText).Append(" = ").Append(End.Name).Append(Environment.NewLine);
			str.Append(tab).Append(Resources.SeparatorText).Append(" = \"").Append(Core.AsFlag2(Separator)).Append('"').Append(Environment.NewLine);
			return str.ToString();
		}

		public string SummaryXml()
		{
			StringBuilder str = new StringBuilder();
			str.Append("<Start title='").Append(Resources.StartText).Append("'>").Append(Start.Name).Append("</Start>").Append(Environment.NewLine);
			str.Append("<End title='").Append(Resources.EndText).Append("'>").Append(End.Name).Append("</End>").Append(Environment.NewLine);
			str.Append("<Separator title='").Append(Resources.SeparatorText).Append("'><![CDATA[").Append(Core.AsFlag2(Separator)).Append("]]></Separator>").Append(Environment.NewLine);
			return str.ToString();
		}

		/// <summary>
		/// Layout: version byte, name, separator, start and end positions, then the name and value
		/// transformations written like Zone's (one character 64 + value each, joined with '|').
		/// </summary>
		public void Serialize(BinaryWriter w)
		{
			w.Write(ClassVersion);
			Variant.Write(w, Name);
			Variant.Write(w, Separator);
			Start.Serialize(w);
			End.Serialize(w);
			Variant.Write(w, TransCodes(NTrans));
			Variant.Write(w, TransCodes(VTrans));
		}

		public void DeSerialize(BinaryReader r)
		{
			byte b = r.ReadByte();
			if (b != ClassVersion) return;
			Name = Variant.Read(r, string.Empty);
			Separator = Variant.Read(r, string.Empty);
			Start.DeSerialize(r);
			End.DeSerialize(r);
			ReadTrans(Variant.Read(r, string.Empty), NTrans);
			ReadTrans(Variant.Read(r, string.Empty), VTrans);
		}

		private static string TransCodes(List<Transformation> l)
		{
			return l.Aggregate(string.Empty, (current, t) => current + ((char)(64 + (int)t)) + '|').TrimEnd('|');
		}

		private static void ReadTrans(string s, List<Transformation> l)
		{
			l.Clear();
			s = s.Trim('@');
			if (s.Length == 0) return;
			foreach (string t in s.Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries))
				l.Add((Transformation)(t[0] - 64));
		}
	}
}
