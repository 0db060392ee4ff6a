using System.Collections.Generic;
using DorvaRia;
using DorvaRia.Enums;
using GalaSoft.MvvmLight;

namespace Mapper.ViewModel
{
	/// <summary>
	/// Ce que la page ZoneTypes propose de définir ensuite.
	/// </summary>
	public enum OptionKind
	{
		Header,
		Footer,
		Zone,
		Polyzone,
		SubStructure,
		EndSubStructure
	}

	/// <summary>
	/// Une entrée de liste : un nom affiché (renommé au changement de langue) et sa valeur.
	/// </summary>
	public class WizardOption : ObservableObject
	{
		private string _name;

		public WizardOption(string name, OptionKind kind)
		{
			_name = name;
			Kind = kind;
		}

		public string Name
		{
			get { return _name; }
			set { Set(ref _name, value); }
		}

		public OptionKind Kind { get; private set; }
	}

	/// <summary>
	/// Une façon de trouver un point dans les données (style de recherche DorvaRia).
	/// </summary>
	public class SearchMethod
	{
		public SearchMethod(string name, SeekCode code)
		{
			Name = name;
			Code = code;
		}

		public string Name { get; private set; }
		public SeekCode Code { get; private set; }
	}

	/// <summary>
	/// Une transformation DorvaRia avec son libellé dans la langue courante.
	/// </summary>
	public class TransformationItem
	{
		public TransformationItem(string name, Transformation code)
		{
			Name = name;
			Code = code;
		}

		public string Name { get; private set; }
		public Transformation Code { get; private set; }
	}

	/// <summary>
	/// Le choix d'un point de début ou de fin (page ZoneSearch) : le style, la marque ou le XPath,
	/// le décalage, le numéro d'occurrence et le jeu de caractères (jusqu'à / tant que).
	/// </summary>
	public class PositionChoice : ObservableObject
	{
		private SearchMethod _method;
		private string _mark = string.Empty;
		private int _offset;
		private int _occurrence = 1;
		private string _characters = string.Empty;

		public PositionChoice(IList<SearchMethod> methods)
		{
			Methods = methods;
			_method = methods[0];
		}

		public IList<SearchMethod> Methods { get; private set; }

		public SearchMethod Method
		{
			get { return _method; }
			set { Set(ref _method, value); }
		}

		public string Mark
		{
			get { return _mark; }
			set { Set(ref _mark, value ?? string.Empty); }
		}

		public int Offset
		{
			get { return _offset; }
			set { Set(ref _offset, value); }
		}

		public int Occurrence
		{
			get { return _occurrence; }
			set { Set(ref _occurrence, value); }
		}

		public string Characters
		{
			get { return _characters; }
			set { Set(ref _characters, value ?? string.Empty); }
		}

		/// <summary>
		/// Reporte le choix sur une position DorvaRia ; les marques s'écrivent avec {CR}, {LF}, {TAB}...
		/// </summary>
		public void ApplyTo(Position position)
		{
			switch (Method.Code)
			{
				case SeekCode.nMark:
					position.ChangeStyle(SeekCode.nMark, Offset, Mark.UnFlag2(), Occurrence);
					break;
				case SeekCode.Until:
				case SeekCode.While:
					position.ChangeStyle(Method.Code, Offset, Characters.UnFlag2());
					break;
				case SeekCode.Mark:
					position.ChangeStyle(SeekCode.Mark, Offset, Mark.UnFlag2());
					break;
				default:
					position.ChangeStyle(Method.Code, Offset);
					break;
			}
		}
	}

	/// <summary>
	/// Une variable trouvée par l'aperçu, avec le numéro du bloc qui l'a donnée.
	/// </summary>
	public class PreviewVariable
	{
		public PreviewVariable(int block, string name, string value)
		{
			Block = block;
			Name = name;
			Value = value;
		}

		public int Block { get; private set; }
		public string Name { get; private set; }
		public string Value { get; private set; }
	}
}
