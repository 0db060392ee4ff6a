namespace DorvaRia.Properties
{
	/// <summary>
	/// Textes de DorvaRia, lus dans Resources.resx (nom logique DorvaRia.Properties.Resources)
	/// </summary>
	public class Resources
	{
		/// <summary>
		/// Cache for the manager; it stays null until ResourceManager is first read and is never
		/// cleared afterwards.
		/// </summary>
		private static global::System.Resources.ResourceManager _resourceMan;

		/// <summary>
		/// Every text property below goes through this getter, so the first text read is what
		/// builds the manager.
		/// </summary>
		public static global::System.Resources.ResourceManager ResourceManager
		{
			get
			{
				// There is no lock here. Two threads reading for the first time can each build a
				// manager, and the later assignment wins. Both use the same base name and
				// assembly, so either one returns the same strings.
				if (_resourceMan == null)
					_resourceMan = new global::System.Resources.ResourceManager("DorvaRia.Properties.Resources", typeof(Resources).Assembly);
				return _resourceMan;
			}
		}

		/// <summary>
		/// Null, the default, makes every lookup use the calling thread's CurrentUICulture. The
		/// property is static, so setting it changes the language of every text for the whole
		/// process.
		/// </summary>
		public static global::System.Globalization.CultureInfo Culture { get; set; }

		/// <summary>
		/// Each property looks its text up again on every read, so a change to Culture shows on the
		/// next read. The key must match the .resx entry name exactly. An unknown key yields null,
		/// not an exception. A culture that lacks the entry falls back to the neutral resources.
		/// </summary>
		public static string ActionText { get { return ResourceManager.GetString("ActionText", Culture); } }
		public static string ActionsText { get { return ResourceManager.GetString("ActionsText", Culture); } }
		public static string AssignmentsText { get { return ResourceManager.GetString("AssignmentsText", Culture); } }
		public static string BreakText { get { return ResourceManager.GetString("BreakText", Culture); } }
		public static string ContentText { get { return ResourceManager.GetString("ContentText", Culture); } }
		public static string ControlVariableText { get { return ResourceManager.GetString("ControlVariableText", Culture); } }
		public static string DecodeFileText { get { return ResourceManager.GetString("DecodeFileText", Culture); } }
		public static string DynamicText { get { return ResourceManager.GetString("DynamicText", Culture); } }
		public static string EndText { get { return ResourceManager.GetString("EndText", Culture); } }
		public static string FooterText { get { return ResourceManager.GetString("FooterText", Culture); } }
		public static string FormLayoutText { get { return ResourceManager.GetString("FormLayoutText", Culture); } }
		public static string FormatText { get { return ResourceManager.GetString("FormatText", Culture); } }
		public static string FormattingText { get { return ResourceManager.GetString("FormattingText", Culture); } }
		public static string FromFollowingEncodingText { get { return ResourceManager.GetString("FromFollowingEncodingText", Culture); } }
		public static string HeaderText { get { return ResourceManager.GetString("HeaderText", Culture); } }
		public static string KeepText { get { return ResourceManager.GetString("KeepText", Culture); } }
		public static string MapDefinitionText { get { return ResourceManager.GetString("MapDefinitionText", Culture); } }
		public static string MarkJobAsFailedText { get { return ResourceManager.GetString("MarkJobAsFailedText", Culture); } }
		public static string NameText { get { return ResourceManager.GetString("NameText", Culture); } }
		public static string NoProcessText { get { return ResourceManager.GetString("NoProcessText", Culture); } }
		public static string NoText { get { return ResourceManager.GetString("NoText", Culture); } }
		public static string NumberOfSpacesText { get { return ResourceManager.GetString("NumberOfSpacesText", Culture); } }
		public static string OemCharsetToAnsiText { get { return ResourceManager.GetString("OemCharsetToAnsiText", Culture); } }
		public static string PolyzoneText { get { return ResourceManager.GetString("PolyzoneText", Culture); } }
		public static string PolyzonesText { get { return ResourceManager.GetString("PolyzonesText", Culture); } }
		public static string PrintOnPatternText { get { return ResourceManager.GetString("PrintOnPatternText", Culture); } }
		public static string PrintText { get { return ResourceManager.GetString("PrintText", Culture); } }
		public static string PrioritizeText { get { return ResourceManager.GetString("PrioritizeText", Culture); } }
		public static string ProcessText { get { return ResourceManager.GetString("ProcessText", Culture); } }
		public static string PutFixedValueInContrVarText { get { return ResourceManager.GetString("PutFixedValueInContrVarText", Culture); } }
		public static string ReplaceText { get { return ResourceManager.GetString("ReplaceText", Culture); } }
		public static string ReplaceWithText { get { return ResourceManager.GetString("ReplaceWithText", Culture); } }
		public static string ReversedUnicodeText { get { return ResourceManager.GetString("ReversedUnicodeText", Culture); } }
		public static string SearchText { get { return ResourceManager.GetString("SearchText", Culture); } }
		public static string SeparatorText { get { return ResourceManager.GetString("SeparatorText", Culture); } }
		public static string SetControlVarText { get { return ResourceManager.GetString("SetControlVarText", Culture); } }
		public static string SetDocumentVarText { get { return ResourceManager.GetString("SetDocumentVarText", Culture); } }
		public static string SetsPatternText { get { return ResourceManager.GetString("SetsPatternText", Culture); } }
		public static string SimpleDataText { get { return ResourceManager.GetString("SimpleDataText", Culture); } }
		public static string SkipProcessingText { get { return ResourceManager.GetString("SkipProcessingText", Culture); } }
		public static string StartText { get { return ResourceManager.GetString("StartText", Culture); } }
		public static string StopAnalysisAtOnceText { get { return ResourceManager.GetString("StopAnalysisAtOnceText", Culture); } }
		public static string StopAnalysisText { get { return ResourceManager.GetString("StopAnalysisText", Culture); } }
		public static string StructureText { get { return ResourceManager.GetString("StructureText", Culture); } }
		public static string SubstructureText { get { return ResourceManager.GetString("SubstructureText", Culture); } }
		public static string TabToSpacesText { get { return ResourceManager.GetString("TabToSpacesText", Culture); } }
		public static string TableHeaderText { get { return ResourceManager.GetString("TableHeaderText", Culture); } }
		public static string TableRowText { get { return ResourceManager.GetString("TableRowText", Culture); } }
		public static string TargetsText { get { return ResourceManager.GetString("TargetsText", Culture); } }
		public static string TestSetText { get { return ResourceManager.GetString("TestSetText", Culture); } }
		public static string UnicodeText { get { return ResourceManager.GetString("UnicodeText", Culture); } }
		public static string Utf7Text { get { return ResourceManager.GetString("Utf7Text", Culture); } }
		public static string Utf8Text { get { return ResourceManager.GetString("Utf8Text", Culture); } }
		public static string ValueText { get { return ResourceManager.GetString("ValueText", Culture); } }
		public static string VariableText { get { return ResourceManager.GetString("VariableText", Culture); } }
		public static string WorkFileText { get { return ResourceManager.GetString("WorkFileText", Culture); } }
		public static string XmlEntitiesToText { get { return ResourceManager.GetString("XmlEntitiesToText", Culture); } }
		public static string XsfToTextFileText { get { return ResourceManager.GetString("XsfToTextFileText", Culture); } }
		public static string YesText { get { return ResourceManager.GetString("YesText", Culture); } }
		public static string ZoneText { get { return ResourceManager.GetString("ZoneText", Culture); } }
		public static string ZonesText { get { return ResourceManager.GetString("ZonesText", Culture); } }
	}
}
