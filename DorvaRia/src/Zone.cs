using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Xml;
using DorvaRia.Properties;
using System.IO;
using DorvaRia.Enums;
using DorvaRia.Interfaces;

namespace DorvaRia
{
	/// <summary>
	/// Représentation d'une portion de fichier ou document XML
	/// </summary>
	public class Zone
	{
		private const byte ClassVersion = 2;
		private string _value = string.Empty;
		private readonly List<Transformation> _trans = new List<Transformation>();

		/// <summary>
		/// Constructeur d'un nouvel objet dans le propriétaire
		/// </summary>
		public Zone(IMiner owner)
		{
			Owner = owner;
			Enabled = true;
			Direct = true;
			Target = string.Empty;
			Name = string.Empty;
			Raw = string.Empty;
			Start = new Position(Owner);
			End = new Position(Owner);
		}

		/// <summary>
		/// Constructeur par copie
		/// </summary>
		public Zone(Zone that)
		{
			Owner = that.Owner;
			Target = string.Empty;
			Start = new Position(that.Start);
			End = new Position(that.End);
			Direct = that.Direct;
			Raw = that.Raw;
			// Trans is copied by reference per item, but the copy's Target is reset to empty
			// rather than copied.
			Value = that.Value;
			Trans.AddRange(that.Trans);
			// Il est intéressant de bien différencier les cas où on utilise directement Doc à la place de Zone, et le cas où on a un Doc complet avec sa dérivée Zone.
			if (!Direct)
				Part = new Doc(that.Part);

			Enabled = that.Enabled;
			Found = that.Found;
			Name = that.Name;
		}

		#region Propriétés
		/// <summary>
		/// Nom de la part d'informations à mapper sur la destination
		/// </summary>
		public Doc Part { get; set; }

		/// <summary>
		/// Miner hôte
		/// </summary>
		public IMiner Owner { get; private set; }

		/// <summary>
		/// Activation de la zone dans la construction du document de destination
		/// </summary>
		public bool Enabled { get; set; }

		/// <summary>
		/// Indique si la zone a été réellement trouvée dans le document de source
		/// </summary>
		public bool Found { get; set; }

		/// <summary>
		/// Chemin de destination de la zone(ligne en binaire ou XPath en XML)
		/// </summary>
		public string Target { get; set; }

		/// <summary>
		/// Nom commun de la zone pour l'identification dans la GUI
		/// </summary>
		public string Name { get; set; }

		/// <summary>
		/// Valeur brute, non transformée récupérée dans le document source
		/// </summary>
		public string Raw { get; set; }

		/// <summary>
		/// Formatage appliqué à la valeur de retour
		/// </summary>
		public List<Transformation> Trans
		{
			get { return _trans; }
		}

		/// <summary>
		/// Valeur obtenue et transformée selon la configuration de l'extraction
		/// </summary>
		public string Value
		{
			get { return _value; }
			set { _value = value; }
		}

		/// <summary>
		/// Point de départ de l'extraction
		/// </summary>
		public Position Start { get; set; }

		/// <summary>
		/// Point de fin de l'extraction
		/// </summary>
		public Position End { get; set; }

		/// <summary>
		/// Noeuds initiaux du document devant être copiés dans la destination
		/// </summary>
		public XmlNode Ref { get; set; }

		/// <summary>
		/// Indique si la zone est une récupération directe d'informations dans le document plutôt que le mapping d'une autre portion du document de source
		/// </summary>
		public bool Direct { get; set; }

		/// <summary>
		/// Moyen de localiser les informations de la zone dans le document selon le type d'input du Miner
		/// </summary>
		public int LocateAs
		{
			get
			{
				if (Owner.MapType == MapTypes.Text)
					return 260;

				// These are fixed codes per map type: 260 for text, 516 for XML and 4 otherwise.
				return Owner.MapType == MapTypes.Xml ? 516 : 4;
			}
		}

		/// <summary>
		/// Résumé mentionnant les informations de la zone à afficher pour le debug
		/// </summary>
		public string TransNames
		{
			get { return Trans.Aggregate(string.Empty, (current, t) => current + (Core.Localize(Core.transforms[(int) t], Owner.CountryCode) + ", ")).TrimEnd(' ', ','); }
		}
		#endregion

		#region Méthodes
		/// <summary>
		/// Résumé pour la fenêtre d'aperçu du document
		/// </summary>
		public string Summary(int indent)
		{
			var res = new StringBuilder();
			string tab = new string('\t', indent);
			res.Append(tab).Append(Resources.StartText).Append(" = ").Append(Start.Name).Append(Environment.NewLine);
			res.Append(tab).Append(Resources.EndText).Append(" = ").Append(End.Name).Append(Environment.NewLine);
			res.Append(tab).Append(Resources.ContentText).Append(" = ").Append(Direct ? Resources.SimpleDataText : Resources.SubstructureText).Append(Environment.NewLine);
			if (Trans.Count > 0)
			{
				res.Append(tab).Append(Resources.FormattingText).Append(Environment.NewLine);
			}
			if (Direct)
			{
				res.Append(tab).Append(Resources.ValueText).Append(" = \"").Append(Value).Append('\"').Append(Environment.NewLine);
			}
			else
			{
				res.Append(tab).Append(Resources.StructureText).Append(Environment.NewLine).Append(Part.Summary(indent + 1));
			}
			return res.ToString();
		}

		/// <summary>
		/// Résumé au format XML pour le mode Expert
		/// </summary>
		public string SummaryXml()
		{
			var res = new StringBuilder();
			res.Append("<Start title='").Append(Resources.StartText).Append("'>").Append(Start.Name).Append("</Start>").Append(Environment.NewLine);
			res.Append("<End title='").Append(Resources.EndText).Append("'>").Append(End.Name).Append("</End>").Append(Environment.NewLine);
			if (Direct)
			{
				res.Append("<Transform title='").Append(Resources.FormattingText).Append("'>").Append(TransNames).Append("</Transform>").Append(Environment.NewLine);
				res.Append("<Value>").Append(Value).Append("</Value>").Append(Environment.NewLine);
			}
			else
			{
				res.Append("<Structure title='").Append(Resources.StructureText).Append("'>").Append(Environment.NewLine);
				res.Append(Part.SummaryXml()).Append("</Structure>").Append(Environment.NewLine);
			}
			return res.ToString();
		}

		/// <summary>
		/// Sérialiser la zone pour la sauvegarde du profil de mapping
		/// </summary>
		/// <param name="w"></param>
		public void Serialize(BinaryWriter w)
		{
			w.Write(ClassVersion);
			Variant.Write(w, Name);
			Variant.Write(w, Target);
			Start.Serialize(w);
			End.Serialize(w);
			w.Write((short) (Direct ? -1 : 0));
			// Each transformation is written as one character, 64 + its value, joined with '|';
			// values 1 and 2 give "A|B".
			string c = Trans.Aggregate(string.Empty, (current, t) => current + ((char)(64 + (int)t)) + '|').TrimEnd('|');
			Variant.Write(w, c);
			if (!Direct)
				Part.Serialize(w);
		}

		/// <summary>
		/// Dé-sérialiser depuis un profil déjà existant pour lecture / modification
		/// </summary>
		/// <param name="r"></param>
		public void DeSerialize(BinaryReader r)
		{
			byte b = r.ReadByte();
			// Unknown versions are skipped without reading anything, which leaves the stream
			// misaligned for whatever follows.
			if (b >= 1 && b <= ClassVersion)
			{
				Name = Variant.Read(r, string.Empty);
				// Version 1 profiles have no Target field; Name is reused as the target.
				Target = b == 1 ? Name : Variant.Read(r, string.Empty);
				Start.DeSerialize(r);
				End.DeSerialize(r);
				Direct = r.ReadInt16() != 0;
				Trans.Clear();
				// Trimming '@' drops the character that stands for transformation value 0.
				string trans = Variant.Read(r, string.Empty).Trim('@');
				if (trans.Length > 0)
				{
					foreach (string t in trans.Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries))
						Trans.Add((Transformation) (t[0] - 64));
				}
				if (!Direct)
				{
					Part = new Doc(Owner);
					Part.DeSerialize(r);
				}
				else
				{
					Part = null;
				}
			}
		}

		/// <summary>
		/// Extraction de la zone dans le document de source
		/// </summary>
		public void GetData()
		{
			switch (Owner.MapType)
			{
				case MapTypes.Text:
					// An empty range clears the value; for quoted fields it also marks the zone as
					// not found.
					if (End.Value < Start.Value)
					{
						Raw = Value = string.Empty;
						if (Start.Quoted)
							Found = false;
						return;
					}
					else
					{
						Value = Raw = Core.GetDataChars(Owner.SData, Owner.NData, Start.Value, End.Value);
						if (Start.Padded)
							Core.TransTrim(ref _value);
						if (Start.Quoted)
						{
							// A quoted field that is empty after trimming counts as not found, and
							// the transformations are not applied to it.
							if (Value == string.Empty)
							{
								Found = false;
								return;
							}
							Core.TransUnbound(ref _value);	
						}
					}
					break;

				case MapTypes.Xml:
					if (Start.Param[2] == null)
					{
						Value = Start.Ref.NodeType == XmlNodeType.Element ? Start.Ref.InnerText : Start.Ref.Value;
						if (Value != null)
							Value = Core.XmlNormalize(Value);
					}
					else
					{
						var condition = Start.Param[2].VariantToInt();
						switch (condition)
						{
							case 0: // CONTENT from '(CONTEXTVALUE|ARRAYVALUE);from'
								if (Start.Param[3] == null)
								{
									Value = Start.Ref.NodeType == XmlNodeType.Element ? Start.Ref.InnerText : Start.Ref.Value;
								}
								else
								{
									string f2 = Core.UnFlag2(Start.Param[3].ToString());

									string textes = string.Empty;
									// sélecteur unique, simplification de récupération du contenu
									if (Start.NodeList.Count == 1)
									{
										Value = Start.NodeList[0].NodeType == XmlNodeType.Element ? Start.Ref.InnerText : Start.Ref.Value;
									}
									else
									{
										foreach (XmlNode node in Start.NodeList)
										{
											if (node.NodeType == XmlNodeType.Element)
											{
												if (!string.IsNullOrEmpty(node.InnerText))
													textes = (string.IsNullOrEmpty(textes) ? node.InnerText + f2 : textes + node.InnerText + f2);
											}
											else
											{
												if (!string.IsNullOrEmpty(node.Value))
													textes = (string.IsNullOrEmpty(textes) ? node.Value + f2 : textes + node.Value + f2);
											}
										}
										// suppression du séparateur en bout de valeur
										if (Start.Param[0] != null && Convert.ToInt32(Start.Param[0]) != 1)
										{
											Value = Core.TrimEnd(textes, f2, StringComparison.Ordinal);
										}
										else
										{
											Value = textes;
										}
									}
								}
								if (Value != null)
									Value = Core.XmlNormalize(Value);
								break;

							case 1: // NAME from '(CONTEXTVALUE|ARRAYVALUE);from'
								if (Start.Param[3] != null)
								{
									string f2 = Core.UnFlag2(Start.Param[3].ToString());
									if (Start.NodeList.Count == 1)
									{
										Value = Start.NodeList[0].Name;
									}
									else
									{
										string t = string.Empty;
										foreach (XmlNode node in Start.NodeList)
											t = (string.IsNullOrEmpty(t) ? node.Name + f2 : t + node.Name + f2);

										// suppression du séparateur en bout de valeur
										if (Start.Param[0] != null && Convert.ToInt32(Start.Param[0]) != 1)
										{
											Value = Core.TrimEnd(t, f2, StringComparison.Ordinal);
										}
										else
										{
											Value = t;
										}
									}
								}
								else
								{
									Value = Start.Ref.Name;
								}
								break;

							case 2: // GETINDEX
							{
								XmlNode prevSibling = Start.Ref;
								int sibCounter = 1;
								// This gives a 1-based position among all preceding sibling nodes
								// of any type.
								while ((prevSibling = prevSibling.PreviousSibling) != null)
								{
									sibCounter++;
								}
								Value = sibCounter.ToString(CultureInfo.InvariantCulture);
							}
								break;
						}
					}
					break;
			}

			// Transformations run in list order over the extracted value, so their order matters.
			foreach (var t in Trans)
			{
				Core.transform[(int) t](ref _value);
			}
		}

		/// <summary>
		/// Définit les transformations à appliquer dans l'ordre (tableau de transformations MapperControl)
		/// </summary>
		/// <param name="liste"></param>
		public void SetTransforms(params Transformation[] liste)
		{
			Trans.Clear();
			foreach (var t in liste)
				Trans.Add(t);
		}
		#endregion
	}
}
