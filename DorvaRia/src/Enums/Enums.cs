namespace DorvaRia.Enums
{
	/// <summary>
	/// Type d'appariement : flux texte (Flux et Text sont le même type) ou document XML
	/// </summary>
	public enum MapTypes
	{
		Flux = 0,
		Text = Flux,
		Xml = 1
	}

	/// <summary>
	/// Nom court du type embarqué (flux texte) utilisé par Block et Action
	/// </summary>
	public static class MapType
	{
		public const MapTypes Emb = MapTypes.Flux;
	}

	/// <summary>
	/// Codes des effets : la valeur est l'index dans Effect.effects
	/// </summary>
	public enum FxCode
	{
		FormFeed = 0,		// V1, supprimé
		Command = 1,		// V1, supprimé
		SetValue = 2,
		SetPrinter = 3,		// V1, converti en SetControl
		SetLabel = 4,		// V1, converti en SetControl
		SetQuantity = 5,	// V1, converti en SetControl
		SetCopies = 6,		// V1, converti en SetControl
		SetPages = 7,		// V1, converti en SetControl
		SetCut = 8,			// V1, converti en SetControl
		SetControl = 10,
		NoProcess = 11,
		StopScan = 12
	}

	/// <summary>
	/// Styles de recherche d'une position (Guess indexe ses bonus par Fixed=1, Mark=2, nMark=8)
	/// </summary>
	public enum SeekCode
	{
		None = 0,
		Fixed = 1,
		Mark = 2,
		Cascade = 3,
		Until = 4,
		While = 5,
		End = 6,
		Follow = 7,
		nMark = 8,
		ActionMark = 9
	}

	/// <summary>
	/// Placement de la position par rapport à la marque trouvée
	/// </summary>
	public enum ShiftCode
	{
		BeforeMark = 0,
		OnMark = 1,
		AfterMark = 2,
		IncludeMark = 3
	}

	/// <summary>
	/// Filtres de l'appariement, dans l'ordre de Map.ListFilters
	/// </summary>
	public enum FiltrationIndex
	{
		TabToSpaces = 0,
		OEMtoAnsi = 1,
		SpecialEncoding = 2,
		StringToString = 3,
		XSFtoText = 4,
		XMLtoText = 5
	}

	/// <summary>
	/// Nature d'un paramètre d'effet ou de filtre
	/// </summary>
	public enum ParameterType
	{
		Number = 0,
		Pick = 1,
		Text = 2,
		Control = 3,
		ControlValue = 4,
		ZoneName = 5
	}

	/// <summary>
	/// Index des transformations de Core.transform (et de leurs libellés Core.transforms)
	/// </summary>
	public enum Transformation
	{
		None = 0,
		Unbound = 1,
		Trim = 2,
		Clean = 3,
		CleanExt = 4,
		ToC = 5,
		FromC = 6,
		CleanSign = 7,
		Wipe = 8,
		WipeExt = 9,
		WipeSign = 10
	}

	/// <summary>
	/// Identifiants des produits qui utilisent le Miner ; XSF est le bit du format XSF
	/// </summary>
	public enum Products
	{
		XSF = 0x0001,
		Toucan = 0x0100 | XSF,
		Pelican = 0x0200
	}

	/// <summary>
	/// Fonctions accordées à chaque produit après Login
	/// </summary>
	public enum ProductFeatures
	{
		Pelican = 0,
		Toucan = Products.XSF
	}
}
