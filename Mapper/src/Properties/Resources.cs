namespace Mapper.Properties
{
	/// <summary>
	/// Textes du Mapper (Resources.resx)
	/// </summary>
	public class Resources
	{
		/// <summary>
		/// Created on first use and kept for the process. The base name must match the embedded
		/// resource name, or every lookup throws MissingManifestResourceException.
		/// </summary>
		private static System.Resources.ResourceManager resourceMan;

		public static System.Resources.ResourceManager ResourceManager
		{
			get
			{
				// Not locked: two threads may each build a manager on first use, and either one
				// serves the same texts.
				if (resourceMan == null)
					resourceMan = new System.Resources.ResourceManager("Mapper.Properties.Resources", typeof(Resources).Assembly);
				return resourceMan;
			}
		}

		/// <summary>
		/// Null means the calling thread's current UI culture. A text missing in a specific culture
		/// falls back toward the neutral resources.
		/// </summary>
		public static System.Globalization.CultureInfo Culture { get; set; }

		/// <summary>
		/// Each property is looked up under its own name on every read. Renaming a property without
		/// renaming its resource key makes it return null.
		/// </summary>
		public static string AppliedTransformationsText { get { return ResourceManager.GetString("AppliedTransformationsText", Culture); } }
		public static string AssignmentsText { get { return ResourceManager.GetString("AssignmentsText", Culture); } }
		public static string AvailableTransformationsText { get { return ResourceManager.GetString("AvailableTransformationsText", Culture); } }
		public static string BackText { get { return ResourceManager.GetString("BackText", Culture); } }
		public static string BlockBreakText { get { return ResourceManager.GetString("BlockBreakText", Culture); } }
		public static string BlockEndText { get { return ResourceManager.GetString("BlockEndText", Culture); } }
		public static string BlockText { get { return ResourceManager.GetString("BlockText", Culture); } }
		public static string BlocksText { get { return ResourceManager.GetString("BlocksText", Culture); } }
		public static string BreakMarkText { get { return ResourceManager.GetString("BreakMarkText", Culture); } }
		public static string BreakMissingText { get { return ResourceManager.GetString("BreakMissingText", Culture); } }
		public static string CancelText { get { return ResourceManager.GetString("CancelText", Culture); } }
		public static string CharactersText { get { return ResourceManager.GetString("CharactersText", Culture); } }
		public static string ChooseOptionText { get { return ResourceManager.GetString("ChooseOptionText", Culture); } }
		public static string CloseText { get { return ResourceManager.GetString("CloseText", Culture); } }
		public static string CombineResultsText { get { return ResourceManager.GetString("CombineResultsText", Culture); } }
		public static string DataNotReadText { get { return ResourceManager.GetString("DataNotReadText", Culture); } }
		public static string EndSubStructureText { get { return ResourceManager.GetString("EndSubStructureText", Culture); } }
		public static string EndText { get { return ResourceManager.GetString("EndText", Culture); } }
		public static string FileNotFoundText { get { return ResourceManager.GetString("FileNotFoundText", Culture); } }
		public static string FinishText { get { return ResourceManager.GetString("FinishText", Culture); } }
		public static string FixedText { get { return ResourceManager.GetString("FixedText", Culture); } }
		public static string FooterText { get { return ResourceManager.GetString("FooterText", Culture); } }
		public static string FormLayoutText { get { return ResourceManager.GetString("FormLayoutText", Culture); } }
		public static string HeaderText { get { return ResourceManager.GetString("HeaderText", Culture); } }
		public static string MapNotReadText { get { return ResourceManager.GetString("MapNotReadText", Culture); } }
		public static string MapNotSavedText { get { return ResourceManager.GetString("MapNotSavedText", Culture); } }
		public static string MarkMissingText { get { return ResourceManager.GetString("MarkMissingText", Culture); } }
		public static string MarkText { get { return ResourceManager.GetString("MarkText", Culture); } }
		public static string MinerErrorText { get { return ResourceManager.GetString("MinerErrorText", Culture); } }
		public static string NameInvalidText { get { return ResourceManager.GetString("NameInvalidText", Culture); } }
		public static string NameMissingText { get { return ResourceManager.GetString("NameMissingText", Culture); } }
		public static string NameText { get { return ResourceManager.GetString("NameText", Culture); } }
		public static string NameUsedText { get { return ResourceManager.GetString("NameUsedText", Culture); } }
		public static string NewMapText { get { return ResourceManager.GetString("NewMapText", Culture); } }
		public static string NextText { get { return ResourceManager.GetString("NextText", Culture); } }
		public static string NodeContentText { get { return ResourceManager.GetString("NodeContentText", Culture); } }
		public static string NodeIndexText { get { return ResourceManager.GetString("NodeIndexText", Culture); } }
		public static string NodeNameText { get { return ResourceManager.GetString("NodeNameText", Culture); } }
		public static string OccurrenceText { get { return ResourceManager.GetString("OccurrenceText", Culture); } }
		public static string OffsetText { get { return ResourceManager.GetString("OffsetText", Culture); } }
		public static string OpenText { get { return ResourceManager.GetString("OpenText", Culture); } }
		public static string PolyzoneEndText { get { return ResourceManager.GetString("PolyzoneEndText", Culture); } }
		public static string PolyzoneNameText { get { return ResourceManager.GetString("PolyzoneNameText", Culture); } }
		public static string PolyzoneSeparatorText { get { return ResourceManager.GetString("PolyzoneSeparatorText", Culture); } }
		public static string PolyzoneStartText { get { return ResourceManager.GetString("PolyzoneStartText", Culture); } }
		public static string PolyzoneText { get { return ResourceManager.GetString("PolyzoneText", Culture); } }
		public static string PolyzoneXmlText { get { return ResourceManager.GetString("PolyzoneXmlText", Culture); } }
		public static string PreviewDoneText { get { return ResourceManager.GetString("PreviewDoneText", Culture); } }
		public static string PreviewText { get { return ResourceManager.GetString("PreviewText", Culture); } }
		public static string RenameText { get { return ResourceManager.GetString("RenameText", Culture); } }
		public static string ReplaceText { get { return ResourceManager.GetString("ReplaceText", Culture); } }
		public static string ReplaceWithText { get { return ResourceManager.GetString("ReplaceWithText", Culture); } }
		public static string RunText { get { return ResourceManager.GetString("RunText", Culture); } }
		public static string SampleFileText { get { return ResourceManager.GetString("SampleFileText", Culture); } }
		public static string SaveText { get { return ResourceManager.GetString("SaveText", Culture); } }
		public static string SearchText { get { return ResourceManager.GetString("SearchText", Culture); } }
		public static string SeparatorMissingText { get { return ResourceManager.GetString("SeparatorMissingText", Culture); } }
		public static string SeparatorText { get { return ResourceManager.GetString("SeparatorText", Culture); } }
		public static string StartText { get { return ResourceManager.GetString("StartText", Culture); } }
		public static string SubStructureText { get { return ResourceManager.GetString("SubStructureText", Culture); } }
		public static string SubStructureTypeText { get { return ResourceManager.GetString("SubStructureTypeText", Culture); } }
		public static string TableFormatText { get { return ResourceManager.GetString("TableFormatText", Culture); } }
		public static string TableRowsText { get { return ResourceManager.GetString("TableRowsText", Culture); } }
		public static string TableSeparatorText { get { return ResourceManager.GetString("TableSeparatorText", Culture); } }
		public static string TableText { get { return ResourceManager.GetString("TableText", Culture); } }
		public static string UntilText { get { return ResourceManager.GetString("UntilText", Culture); } }
		public static string ValueText { get { return ResourceManager.GetString("ValueText", Culture); } }
		public static string WhileText { get { return ResourceManager.GetString("WhileText", Culture); } }
		public static string XPathMissingText { get { return ResourceManager.GetString("XPathMissingText", Culture); } }
		public static string XPathResultText { get { return ResourceManager.GetString("XPathResultText", Culture); } }
		public static string XPathText { get { return ResourceManager.GetString("XPathText", Culture); } }
		public static string XmlBreakText { get { return ResourceManager.GetString("XmlBreakText", Culture); } }
		public static string XsfToTextText { get { return ResourceManager.GetString("XsfToTextText", Culture); } }
		public static string ZoneNameText { get { return ResourceManager.GetString("ZoneNameText", Culture); } }
		public static string ZoneText { get { return ResourceManager.GetString("ZoneText", Culture); } }
		public static string ZoneTypesText { get { return ResourceManager.GetString("ZoneTypesText", Culture); } }
	}
}
