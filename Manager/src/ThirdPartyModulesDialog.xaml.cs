/*
 * Modal dialog showing the third-party modules of a FenritorAboutViewModel, with commands to close
 * it and to print each module's name and license text as a single FlowDocument.
 */
namespace Manager
{
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Documents;
	using System.Windows.Input;

	using GalaSoft.MvvmLight.CommandWpf;

	using Properties;

	using ViewModel;

	public partial class ThirdPartyModulesDialog
	{
		private RelayCommand _closeCommand;
		private RelayCommand _printThirdPartyModulesCommand;
		public ThirdPartyModulesDialog()
		{
			this.InitializeComponent();
			// Escape closes the window without setting DialogResult, unlike CloseCommand, which
			// sets it to true.
			this.PreviewKeyDown += this.OnPreviewKeyDown;
		}

		public FenritorAboutViewModel Model
		{
			get { return this.DataContext as FenritorAboutViewModel; }
		}
		public RelayCommand CloseCommand
		{
			get
			{
				return this._closeCommand ?? (this._closeCommand =
							new RelayCommand(() =>
											 {
												 this.DialogResult = true;
												 this.Close();
											 }));
			}
		}

		public RelayCommand PrintThirdPartyModulesCommand
		{
			get { return this._printThirdPartyModulesCommand ?? (this._printThirdPartyModulesCommand = new RelayCommand(() => OnPrint())); }
		}

		private void OnPreviewKeyDown(object sender, KeyEventArgs arguments)
		{
			if (arguments.Key == Key.Escape)
				this.Close();
		}


		private void OnPrint()
		{
			// Page ranges are turned off because the whole document is always printed.
			PrintDialog printDlg = new PrintDialog {UserPageRangeEnabled = false};
			if (printDlg.ShowDialog() == true)
			{
				FlowDocument doc = new FlowDocument();
				doc.ColumnGap   = 35;
				// Setting the column width to the paginator's page width keeps the text in one
				// column instead of the FlowDocument's default multi-column layout.
				doc.ColumnWidth = ((IDocumentPaginatorSource)doc).DocumentPaginator.PageSize.Width;

				// Model is null when no FenritorAboutViewModel is the DataContext, and this loop
				// would then throw.
				foreach (ThirdPartyModuleViewModel module in this.Model.ThirdPartyModules)
				{
					Paragraph titleParagraph = new Paragraph(new Run(module.Name + "\n"));
					titleParagraph.FontSize   = 16;
					// OpenType weight 700 is bold.
					titleParagraph.FontWeight = FontWeight.FromOpenTypeWeight(700);
					doc.Blocks.Add(titleParagraph);
					Paragraph licenseParagraph = new Paragraph(new Run(module.LicenseText + "\n"));
					licenseParagraph.FontSize = 14;
					doc.Blocks.Add(licenseParagraph);
				}
				// The string is the print job description shown in the print queue.
				printDlg.PrintDocument(((IDocumentPaginatorSource)doc).DocumentPaginator, "Third Party Modules");
			}
		}
	}
}
