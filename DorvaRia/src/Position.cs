// ********************************************************* //
// Namespace: DorvaRia                                       //
// Class: Position   (point de recherche dans les données)    //
// ********************************************************* //
using System;
using System.IO;
using System.Text;
using System.Xml;

using DorvaRia.Enums;
using DorvaRia.Interfaces;

namespace DorvaRia
{
	/// <summary>
	/// Comment trouver un point dans les données : le style de recherche (SeekCode), un décalage
	/// et les paramètres du style. Param[1] est la marque (texte, jeu de caractères, nom de zone
	/// suivie ou XPath), Param[2] le nombre d'occurrences (nMark), la seconde marque (Cascade),
	/// l'inversion (actions) ou la condition (XML), Param[3] le séparateur des listes XML.
	/// Core.Eval / EvalRev renseignent Value (index trouvé) et After (suite de la recherche).
	/// </summary>
	public class Position
	{
		private const byte ClassVersion = 1;
		private const int ParamCount = 4;

		public IMiner Owner { get; private set; }
		public SeekCode Code { get; private set; }
		public int Offset { get; set; }
		public object[] Param { get; private set; }
		public bool Padded { get; set; }		// valeur entourée de blancs : Trim
		public bool Quoted { get; set; }		// valeur entre guillemets
		public int Value { get; set; }			// index trouvé
		public int After { get; set; }			// index où reprendre la recherche
		public XmlNode Ref { get; set; }		// noeud trouvé (XML)
		public XmlNodeList NodeList { get; set; }	// noeuds trouvés (XML, listes)

		/// <summary>
		/// La marque cherchée (Param[1])
		/// </summary>
		public string Mark
		{
			get { return Param[1] == null ? string.Empty : Param[1].ToString(); }
		}

		/// <summary>
		/// Description lisible pour les résumés
		/// </summary>
		public string Name
		{
			get
			{
				StringBuilder s = new StringBuilder(Code.ToString());
				switch (Code)
				{
					case SeekCode.None:
					case SeekCode.End:
					case SeekCode.Fixed:
						break;
					case SeekCode.nMark:
						s.Append(" \"").Append(Core.AsFlag2(Mark)).Append("\" #").Append(VariantHelper.VariantToInt(Param[2]));
						break;
					case SeekCode.Cascade:
						s.Append(" \"").Append(Core.AsFlag2(Mark)).Append("\" \"").Append(Core.AsFlag2(Param[2] == null ? string.Empty : Param[2].ToString())).Append('"');
						break;
					default:
						s.Append(" \"").Append(Core.AsFlag2(Mark)).Append('"');
						break;
				}
				if (Offset != 0 || Code == SeekCode.Fixed)
					s.Append(Offset < 0 ? " " : " +").Append(Offset);
				return s.ToString();
			}
		}

		// CONSTRUCTORS//

		//Default
		public Position(IMiner owner)
		{
			Owner = owner;
			Code = SeekCode.None;
			Param = new object[ParamCount];
			Param[0] = 0;
		}

		//Copy
		public Position(Position that)
		{
			Owner = that.Owner;
			Code = that.Code;
			Offset = that.Offset;
			Param = (object[])that.Param.Clone();
			Padded = that.Padded;
			Quoted = that.Quoted;
			Value = that.Value;
			After = that.After;
			Ref = that.Ref;
			NodeList = that.NodeList;
		}

		// METHODS //

		/// <summary>
		/// Change le style en gardant décalage et paramètres (ex: Mark devient ActionMark)
		/// </summary>
		public void ChangeStyle(SeekCode code)
		{
			Code = code;
		}

		public void ChangeStyle(SeekCode code, int offset)
		{
			Code = code;
			Offset = offset;
		}

		/// <summary>
		/// Style, décalage et marque (texte, jeu de caractères, zone suivie ou XPath)
		/// </summary>
		public void ChangeStyle(SeekCode code, int offset, string mark)
		{
			ChangeStyle(code, offset);
			Param[1] = mark;
		}

		/// <summary>
		/// Style, décalage, marque et numéro d'occurrence (nMark)
		/// </summary>
		public void ChangeStyle(SeekCode code, int offset, string mark, int occurrence)
		{
			ChangeStyle(code, offset, mark);
			Param[2] = occurrence;
		}

		/// <summary>
		/// Layout: version byte, code, offset, the parameter array as a variant array (booleans as
		/// 16-bit -1/0), then the Padded and Quoted flags as Int16.
		/// </summary>
		public void Serialize(BinaryWriter w)
		{
			w.Write(ClassVersion);
			w.Write((int)Code);
			w.Write(Offset);
			object[] p = new object[Param.Length];
			for (int i = 0; i < Param.Length; i++)
				p[i] = Param[i] is bool ? (object)(short)((bool)Param[i] ? -1 : 0) : Param[i];
			Variant.Write(w, p);
			w.Write((short)(Padded ? -1 : 0));
			w.Write((short)(Quoted ? -1 : 0));
		}

		public void DeSerialize(BinaryReader r)
		{
			byte v = r.ReadByte();
			if (v != ClassVersion) return;
			Code = (SeekCode)r.ReadInt32();
			Offset = r.ReadInt32();
			object[] p = Variant.Read(r) as object[] ?? new object[0];
			Param = new object[Math.Max(ParamCount, p.Length)];
			Array.Copy(p, Param, p.Length);
			Padded = r.ReadInt16() != 0;
			Quoted = r.ReadInt16() != 0;
		}
	}
}
