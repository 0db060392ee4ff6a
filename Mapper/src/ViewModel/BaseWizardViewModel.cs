using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Xml;
using DorvaRia;
using DorvaRia.Enums;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;
using GalaSoft.MvvmLight.Messaging;
using Mapper.Properties;

namespace Mapper.ViewModel
{
	/// <summary>
	/// L'assistant de construction d'une structure : ses pages (coupure des blocs, zones,
	/// polyzones, sous-structures) et ce que chacune reporte dans le Doc DorvaRia à la page suivante.
	/// </summary>
	public abstract class BaseWizardViewModel : ViewModelBase
	{
		#region Pages
		protected const string MapFilePage = nameof(Mapper.MapFile);
		protected const string XsfToTextPage = nameof(Mapper.XsfToText);
		protected const string TextBreakPage = nameof(Mapper.TextBreak);
		protected const string XmlBreakPage = nameof(Mapper.XmlBreak);
		protected const string ZoneTypesPage = nameof(Mapper.ZoneTypes);
		protected const string ZoneNamePage = nameof(Mapper.ZoneName);
		protected const string ZoneSearchPage = nameof(Mapper.ZoneSearch);
		protected const string CombinePage = nameof(Mapper.XPathQueryResultCombine);
		protected const string TransPage = nameof(Mapper.ZoneTransformation);
		protected const string Trans1Page = nameof(Mapper.ZoneTransformation1);
		protected const string PolyzoneNamePage = nameof(Mapper.PolyzoneName);
		protected const string PolyzoneSeparatorPage = nameof(Mapper.PolyzoneSeparator);
		protected const string PolyzoneTextSearchPage = nameof(Mapper.PolyzoneTextSearch);
		protected const string PolyzoneXmlSearchPage = nameof(Mapper.PolyzoneXmlSearch);
		protected const string SubStructureTypePage = nameof(Mapper.SubStructureType);
		protected const string TableFormatPage = nameof(Mapper.TableFormat);
		protected const string TableSeparatorPage = nameof(Mapper.TableSeparator);
		#endregion

		private readonly Stack<string> _history = new Stack<string>();
		private readonly Stack<Doc> _docs = new Stack<Doc>();		// sous-structures ouvertes
		private string _currentPage;
		private string _message = string.Empty;
		private object _focusedElement;								// UIElement, gardé sans type WPF
		private WizardOption _selectedOption;
		private OptionKind _kind;
		private Zone _zone;
		private Polyzone _polyzone;
		private bool _useBreak;
		private string _breakText = string.Empty;
		private string _zoneName = string.Empty;
		private string _polyzoneName = string.Empty;
		private string _polyzoneSeparator = "=";
		private PositionChoice _startChoice;
		private PositionChoice _endChoice;
		private int _xpathResult;
		private bool _combineResults;
		private string _combineSeparator = ", ";
		private int _subStructureType;
		private bool _tableAssignments;
		private string _tableSeparator = ";";
		private TransformationItem _selectedTransformation;
		private TransformationItem _selectedTrans;
		private TransformationItem _selectedTrans1;

		protected BaseWizardViewModel(MainViewModel owner, Miner miner)
		{
			Owner = owner;
			Miner = miner;
			AllOptions = new ObservableCollection<WizardOption>
			{
				new WizardOption(Resources.HeaderText, OptionKind.Header),
				new WizardOption(Resources.FooterText, OptionKind.Footer),
				new WizardOption(Resources.ZoneText, OptionKind.Zone),
				new WizardOption(Resources.PolyzoneText, OptionKind.Polyzone),
				new WizardOption(Resources.SubStructureText, OptionKind.SubStructure)
			};
			// Miner et non le paramètre miner : une lambda du constructeur qui prend un paramètre met les
			// commandes ci-dessous dans une fermeture que RelayCommand ne tient que faiblement (le GC la ramasse)
			Transformations = Enumerable.Range(1, Core.transforms.Length - 1)
				.Select(i => new TransformationItem(Core.transforms[i].Localize(Miner.CountryCode), (Transformation)i)).ToList();
			Trans = new ObservableCollection<TransformationItem>();
			Trans1 = new ObservableCollection<TransformationItem>();
			XPathResults = new[] { Resources.NodeContentText, Resources.NodeNameText, Resources.NodeIndexText };
			SubStructureTypes = new[] { Resources.TableText, Resources.BlocksText };
			XmlPaths = new ObservableCollection<string>();
			ResetChoices();

			NextCommand = new RelayCommand(Next, () => CurrentPage != null);
			BackCommand = new RelayCommand(Back, () => _history.Count > 0);
			FinishCommand = new RelayCommand(() => Finish(), () => CurrentPage == ZoneTypesPage);
			AddTransCommand = new RelayCommand(() => AddTrans(Trans), () => SelectedTransformation != null);
			DeleteTransCommand = new RelayCommand(() => Trans.Remove(SelectedTrans), () => SelectedTrans != null);
			AddTrans1Command = new RelayCommand(() => AddTrans(Trans1), () => SelectedTransformation != null);
			DeleteTrans1Command = new RelayCommand(() => Trans1.Remove(SelectedTrans1), () => SelectedTrans1 != null);
		}

		#region Propriétés
		public MainViewModel Owner { get; private set; }

		/// <summary>
		/// Le Miner dont la structure est construite
		/// </summary>
		public Miner Miner { get; private set; }

		/// <summary>
		/// La structure en cours : le document ou la sous-structure ouverte
		/// </summary>
		public Doc CurrentDoc
		{
			get { return _docs.Count > 0 ? _docs.Peek() : Miner.MainDoc; }
		}

		public bool IsXml
		{
			get { return Miner.MapType == MapTypes.Xml; }
		}

		public string CurrentPage
		{
			get { return _currentPage; }
			protected set
			{
				if (!Set(ref _currentPage, value)) return;
				NextCommand.RaiseCanExecuteChanged();
				BackCommand.RaiseCanExecuteChanged();
				FinishCommand.RaiseCanExecuteChanged();
				Messenger.Default.Send(HelpUri);
			}
		}

		/// <summary>
		/// La page d'aide de la page courante (Help\[page].htm à côté du programme)
		/// </summary>
		public Uri HelpUri
		{
			get { return new Uri(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Help", (CurrentPage ?? MapFilePage) + ".htm")); }
		}

		public string Message
		{
			get { return _message; }
			set { Set(ref _message, value); }
		}

		/// <summary>
		/// L'élément qui reprend le focus quand l'application redevient active
		/// </summary>
		public UIElement FocusedElement
		{
			get { return _focusedElement as UIElement; }
			set { _focusedElement = value; }
		}

		public ObservableCollection<WizardOption> AllOptions { get; private set; }

		public WizardOption SelectedOption
		{
			get { return _selectedOption; }
			set { Set(ref _selectedOption, value); }
		}

		public bool UseBreak
		{
			get { return _useBreak; }
			set { Set(ref _useBreak, value); }
		}

		/// <summary>
		/// Marque de fin de bloc ({FF}, {CRLF}...) ou XPath des blocs XML
		/// </summary>
		public string BreakText
		{
			get { return _breakText; }
			set { Set(ref _breakText, value ?? string.Empty); }
		}

		/// <summary>
		/// Les chemins des éléments du fichier XML d'exemple
		/// </summary>
		public ObservableCollection<string> XmlPaths { get; private set; }

		public string ZoneName
		{
			get { return _zoneName; }
			set { Set(ref _zoneName, value ?? string.Empty); }
		}

		public PositionChoice StartChoice
		{
			get { return _startChoice; }
			private set { Set(ref _startChoice, value); }
		}

		public PositionChoice EndChoice
		{
			get { return _endChoice; }
			private set { Set(ref _endChoice, value); }
		}

		public string[] XPathResults { get; private set; }

		/// <summary>
		/// Ce que donne le noeud trouvé : 0 son contenu, 1 son nom, 2 son rang
		/// </summary>
		public int XPathResult
		{
			get { return _xpathResult; }
			set { Set(ref _xpathResult, value); }
		}

		public bool CombineResults
		{
			get { return _combineResults; }
			set { Set(ref _combineResults, value); }
		}

		public string CombineSeparator
		{
			get { return _combineSeparator; }
			set { Set(ref _combineSeparator, value ?? string.Empty); }
		}

		public List<TransformationItem> Transformations { get; private set; }

		public TransformationItem SelectedTransformation
		{
			get { return _selectedTransformation; }
			set
			{
				if (Set(ref _selectedTransformation, value))
				{
					AddTransCommand.RaiseCanExecuteChanged();
					AddTrans1Command.RaiseCanExecuteChanged();
				}
			}
		}

		/// <summary>
		/// Transformations de la zone (ou des noms de la polyzone), dans l'ordre
		/// </summary>
		public ObservableCollection<TransformationItem> Trans { get; private set; }

		public TransformationItem SelectedTrans
		{
			get { return _selectedTrans; }
			set { if (Set(ref _selectedTrans, value)) DeleteTransCommand.RaiseCanExecuteChanged(); }
		}

		/// <summary>
		/// Transformations des valeurs de la polyzone
		/// </summary>
		public ObservableCollection<TransformationItem> Trans1 { get; private set; }

		public TransformationItem SelectedTrans1
		{
			get { return _selectedTrans1; }
			set { if (Set(ref _selectedTrans1, value)) DeleteTrans1Command.RaiseCanExecuteChanged(); }
		}

		public string PolyzoneName
		{
			get { return _polyzoneName; }
			set { Set(ref _polyzoneName, value ?? string.Empty); }
		}

		public string PolyzoneSeparator
		{
			get { return _polyzoneSeparator; }
			set { Set(ref _polyzoneSeparator, value ?? string.Empty); }
		}

		public string[] SubStructureTypes { get; private set; }

		/// <summary>
		/// 0 : tableau ou affectations (structure dynamique), 1 : blocs répétés
		/// </summary>
		public int SubStructureType
		{
			get { return _subStructureType; }
			set { Set(ref _subStructureType, value); }
		}

		public bool TableAssignments
		{
			get { return _tableAssignments; }
			set
			{
				if (Set(ref _tableAssignments, value)) RaisePropertyChanged(() => TableRows);
			}
		}

		public bool TableRows
		{
			get { return !TableAssignments; }
			set { TableAssignments = !value; }
		}

		public string TableSeparator
		{
			get { return _tableSeparator; }
			set { Set(ref _tableSeparator, value ?? string.Empty); }
		}
		#endregion

		#region Commandes
		public RelayCommand NextCommand { get; private set; }
		public RelayCommand BackCommand { get; private set; }
		public RelayCommand FinishCommand { get; private set; }
		public RelayCommand AddTransCommand { get; private set; }
		public RelayCommand DeleteTransCommand { get; private set; }
		public RelayCommand AddTrans1Command { get; private set; }
		public RelayCommand DeleteTrans1Command { get; private set; }

		/// <summary>
		/// Page suivante / précédente au clavier
		/// </summary>
		public void PreviewKeyDown(KeyEventArgs args)
		{
			if (args.Key == Key.PageDown && NextCommand.CanExecute(null))
			{
				NextCommand.Execute(null);
				args.Handled = true;
			}
			else if (args.Key == Key.PageUp && BackCommand.CanExecute(null))
			{
				BackCommand.Execute(null);
				args.Handled = true;
			}
		}

		/// <summary>
		/// Reporte la page courante dans la structure puis passe à la page qui suit ; en cas
		/// d'erreur, la page reste affichée avec son message.
		/// </summary>
		public void Next()
		{
			string error = Commit(CurrentPage);
			Message = error ?? string.Empty;
			if (error != null) return;
			string next = NextPage(CurrentPage);
			_history.Push(CurrentPage);
			CurrentPage = next;
		}

		public void Back()
		{
			Message = string.Empty;
			CurrentPage = _history.Pop();
		}

		/// <summary>
		/// Termine l'assistant ; faux si la structure n'a pu être enregistrée (voir Message)
		/// </summary>
		public abstract bool Finish();

		private void AddTrans(ObservableCollection<TransformationItem> list)
		{
			if (!list.Contains(SelectedTransformation)) list.Add(SelectedTransformation);
		}
		#endregion

		#region Enchaînement des pages
		protected virtual string NextPage(string page)
		{
			switch (page)
			{
				case TextBreakPage:
				case XmlBreakPage:
					return ZoneTypesPage;
				case ZoneTypesPage:
					switch (_kind)
					{
						case OptionKind.Header:
						case OptionKind.Footer:
							return ZoneSearchPage;
						case OptionKind.Polyzone:
							return PolyzoneNamePage;
						case OptionKind.EndSubStructure:
							return ZoneTypesPage;
						default:
							return ZoneNamePage;
					}
				case ZoneNamePage:
					return ZoneSearchPage;
				case ZoneSearchPage:
					if (_kind == OptionKind.Header || _kind == OptionKind.Footer) return ZoneTypesPage;
					if (IsXml) return CombinePage;
					return _kind == OptionKind.SubStructure ? SubStructureTypePage : TransPage;
				case CombinePage:
					return _kind == OptionKind.SubStructure ? SubStructureTypePage : TransPage;
				case TransPage:
					return _kind == OptionKind.Polyzone ? Trans1Page : ZoneTypesPage;
				case PolyzoneNamePage:
					return IsXml ? PolyzoneXmlSearchPage : PolyzoneSeparatorPage;
				case PolyzoneSeparatorPage:
					return PolyzoneTextSearchPage;
				case PolyzoneTextSearchPage:
				case PolyzoneXmlSearchPage:
					return TransPage;
				case SubStructureTypePage:
					if (SubStructureType == 0 && !IsXml) return TableFormatPage;
					return IsXml ? XmlBreakPage : TextBreakPage;
				case TableFormatPage:
					return TableSeparatorPage;
				default:
					return ZoneTypesPage;
			}
		}

		/// <summary>
		/// Reporte ce que la page a fait choisir dans la structure. Renvoie le message d'erreur, ou
		/// null si la page est complète.
		/// </summary>
		protected virtual string Commit(string page)
		{
			Block block = CurrentDoc.AnyBlock;
			switch (page)
			{
				case TextBreakPage:
				case XmlBreakPage:
					if (UseBreak && BreakText.Length == 0) return Resources.BreakMissingText;
					if (UseBreak)
						CurrentDoc.Break.ChangeStyle(SeekCode.Mark, 0, IsXml ? BreakText : BreakText.UnFlag2());
					else
						CurrentDoc.Break.ChangeStyle(SeekCode.None, 0, null);
					break;

				case ZoneTypesPage:
					if (SelectedOption == null) return Resources.ChooseOptionText;
					_kind = SelectedOption.Kind;
					_zone = null;
					_polyzone = null;
					ZoneName = PolyzoneName = string.Empty;
					Trans.Clear();
					Trans1.Clear();
					ResetChoices();
					if (_kind == OptionKind.EndSubStructure)
					{
						_docs.Pop();
						RefreshOptions();
					}
					break;

				case ZoneNamePage:
					{
						if (ZoneName.Trim().Length == 0) return Resources.NameMissingText;
						string name = block.ValidateName(ZoneName.Trim());
						if (_zone == null)
						{
							_zone = block.CreateZone(name);
							if (_zone == null) return string.Format(Resources.NameUsedText, name);
						}
						else if (_zone.Name != name)
						{
							if (block.Zones.HasKey(name)) return string.Format(Resources.NameUsedText, name);
							block.Zones.ChangeKey(_zone.Name, name);
							_zone.Name = name;
						}
						ZoneName = name;
						if (_kind == OptionKind.SubStructure)
						{
							_zone.Direct = false;
							if (_zone.Part == null) _zone.Part = new Doc(Miner);
						}
					}
					break;

				case ZoneSearchPage:
					if (IsXml && _kind != OptionKind.Header && _kind != OptionKind.Footer)
					{
						if (StartChoice.Mark.Length == 0) return Resources.XPathMissingText;
						_zone.Start.ChangeStyle(SeekCode.Mark, 0, StartChoice.Mark);
						break;
					}
					if (MissingMark(StartChoice) || MissingMark(EndChoice)) return Resources.MarkMissingText;
					if (_kind == OptionKind.Header)
						StartChoice.ApplyTo(CurrentDoc.Header);
					else if (_kind == OptionKind.Footer)
						StartChoice.ApplyTo(CurrentDoc.Footer);
					else
					{
						StartChoice.ApplyTo(_zone.Start);
						EndChoice.ApplyTo(_zone.End);
					}
					break;

				case CombinePage:
					// Param[2] : contenu, nom ou rang du noeud ; Param[3] : séparateur des noeuds réunis
					_zone.Start.Param[2] = XPathResult != 0 || CombineResults ? (object)XPathResult : null;
					_zone.Start.Param[3] = CombineResults ? CombineSeparator : null;
					break;

				case TransPage:
					{
						List<Transformation> target = _kind == OptionKind.Polyzone ? _polyzone.NTrans : _zone.Trans;
						target.Clear();
						target.AddRange(Trans.Select(t => t.Code));
					}
					break;

				case Trans1Page:
					_polyzone.VTrans.Clear();
					_polyzone.VTrans.AddRange(Trans1.Select(t => t.Code));
					break;

				case PolyzoneNamePage:
					{
						if (PolyzoneName.Trim().Length == 0) return Resources.NameMissingText;
						string name = block.ValidateName(PolyzoneName.Trim());
						if (_polyzone == null)
						{
							_polyzone = block.CreatePolyzone(name);
							if (_polyzone == null) return string.Format(Resources.NameUsedText, name);
						}
						else if (_polyzone.Name != name)
						{
							if (block.Polyzones.HasKey(name)) return string.Format(Resources.NameUsedText, name);
							block.Polyzones.ChangeKey(_polyzone.Name, name);
							_polyzone.Name = name;
						}
						PolyzoneName = name;
					}
					break;

				case PolyzoneSeparatorPage:
					if (PolyzoneSeparator.Length == 0) return Resources.SeparatorMissingText;
					_polyzone.Separator = PolyzoneSeparator.UnFlag2();
					break;

				case PolyzoneTextSearchPage:
				case PolyzoneXmlSearchPage:
					if (StartChoice.Mark.Length == 0 || EndChoice.Mark.Length == 0) return Resources.MarkMissingText;
					_polyzone.Start.ChangeStyle(SeekCode.Mark, 0, IsXml ? StartChoice.Mark : StartChoice.Mark.UnFlag2());
					_polyzone.End.ChangeStyle(SeekCode.Mark, 0, IsXml ? EndChoice.Mark : EndChoice.Mark.UnFlag2());
					break;

				case SubStructureTypePage:
					// Un noeud XML ne se lit pas en tableau : sa sous-structure est faite de blocs
					_zone.Part.IsDynamic = SubStructureType == 0 && !IsXml;
					if (_zone.Part.IsDynamic)
					{
						// Une entrée par ligne (le CR de fin est ôté par Dynamic) : les lignes qui
						// ont le séparateur d'affectation sont des affectations, les autres l'entête
						// puis les lignes du tableau
						_zone.Part.DynAEnd = _zone.Part.DynHEnd = _zone.Part.DynTEnd = "\n";
						_zone.Part.DynASep = "=";
						_zone.Part.DynTSep = ";";
					}
					else
					{
						// Les zones suivantes sont cherchées dans chaque bloc de la sous-structure
						_docs.Push(_zone.Part);
						RefreshOptions();
					}
					break;

				case TableSeparatorPage:
					{
						if (TableSeparator.Length == 0) return Resources.SeparatorMissingText;
						if (TableAssignments)
							_zone.Part.DynASep = TableSeparator.UnFlag2();
						else
							_zone.Part.DynTSep = TableSeparator.UnFlag2();
					}
					break;
			}
			return null;
		}

		private bool MissingMark(PositionChoice choice)
		{
			switch (choice.Method.Code)
			{
				case SeekCode.Mark:
				case SeekCode.nMark:
					return choice.Mark.Length == 0;
				case SeekCode.Until:
				case SeekCode.While:
					return choice.Characters.Length == 0;
			}
			return false;
		}

		/// <summary>
		/// Nouveaux choix de début et de fin : en XML un XPath ; en texte le début se cherche par
		/// marque, position fixe ou occurrence, la fin aussi jusqu'à / tant que des caractères ou
		/// jusqu'à la fin du bloc.
		/// </summary>
		protected void ResetChoices()
		{
			var mark = new SearchMethod(Resources.MarkText, SeekCode.Mark);
			var fixedPos = new SearchMethod(Resources.FixedText, SeekCode.Fixed);
			var occurrence = new SearchMethod(Resources.OccurrenceText, SeekCode.nMark);
			if (IsXml)
			{
				var xpath = new List<SearchMethod> { new SearchMethod(Resources.XPathText, SeekCode.Mark) };
				StartChoice = new PositionChoice(xpath);
				EndChoice = new PositionChoice(xpath);
				return;
			}
			StartChoice = new PositionChoice(new List<SearchMethod> { mark, fixedPos, occurrence });
			EndChoice = new PositionChoice(new List<SearchMethod>
			{
				new SearchMethod(Resources.UntilText, SeekCode.Until),
				new SearchMethod(Resources.WhileText, SeekCode.While),
				mark, fixedPos, occurrence,
				new SearchMethod(Resources.BlockEndText, SeekCode.None)
			});
		}

		/// <summary>
		/// Dans une sous-structure ouverte, on peut la refermer
		/// </summary>
		private void RefreshOptions()
		{
			WizardOption end = AllOptions.FirstOrDefault(o => o.Kind == OptionKind.EndSubStructure);
			if (_docs.Count > 0 && end == null)
				AllOptions.Add(new WizardOption(Resources.EndSubStructureText, OptionKind.EndSubStructure));
			else if (_docs.Count == 0 && end != null)
				AllOptions.Remove(end);
		}

		/// <summary>
		/// Liste les chemins des éléments du document XML chargé (pour choisir blocs et XPath)
		/// </summary>
		protected void ListXmlPaths()
		{
			XmlPaths.Clear();
			if (Miner.MainDoc.Ref != null) AddPaths(Miner.MainDoc.Ref, string.Empty);
		}

		private void AddPaths(XmlNode node, string parent)
		{
			string path = parent + "/" + node.Name;
			if (!XmlPaths.Contains(path)) XmlPaths.Add(path);
			foreach (XmlNode child in node.ChildNodes)
				if (child.NodeType == XmlNodeType.Element) AddPaths(child, path);
		}
		#endregion
	}
}
