/*
 * Shows a license agreement from a FenritorAboutViewModel in a rich text box, lets it be printed,
 * and closes on Escape. The RTF is loaded once, on the first Loaded event. Printing saves the
 * shown content as XAML into a memory stream, loads it into a new FlowDocument and prints that
 * copy rather than the document in the box.
 */
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Documents;
using GalaSoft.MvvmLight.CommandWpf;
using Manager.ViewModel;

namespace Manager
{
  /// <summary>
  /// Interaction logic for LicenseAgreementDialog.xaml
  /// </summary>
  public partial class LicenseAgreementDialog
  {
    #region <build in>
    public LicenseAgreementDialog()
    {
      InitializeComponent();
      Loaded += OnLoaded;
      PreviewKeyDown += OnPreviewKeyDown;
    }
    #endregion

    #region <commands>
    private RelayCommand _closeCommand;
    private RelayCommand _printLicenseAgreementCommand;

    public RelayCommand CloseCommand
    {
      get
      {
        return _closeCommand ?? (_closeCommand = new RelayCommand(() =>
        {
          DialogResult = true;
          Close();
        }));
      }
    }

    public RelayCommand PrintLicenseAgreementCommand
    {
      get
      {
        return _printLicenseAgreementCommand ?? (_printLicenseAgreementCommand = new RelayCommand(() =>
        {
          // Page ranges are turned off, and the whole document is printed.
          var dialog = new PrintDialog { UserPageRangeEnabled = false };
          var result = dialog.ShowDialog();
          if (result == true)
          {
            using (var ms = new MemoryStream())
            {
              var txt = new TextRange(RichTextBox.Document.ContentStart, RichTextBox.Document.ContentEnd);
              txt.Save(ms, DataFormats.Xaml);
              // Rewinds the stream so Load reads the saved XAML from its start.
              ms.Position = 0;
              var doc = new FlowDocument();
              var txt1 = new TextRange(doc.ContentStart, doc.ContentEnd);
              txt1.Load(ms, DataFormats.Xaml);
              dialog.PrintDocument(((IDocumentPaginatorSource)doc).DocumentPaginator, "License Agreement");
            }
          }
        }));
      }
    }
    #endregion

    #region <events>
    private void OnLoaded(object sender, RoutedEventArgs arguments)
    {
      // Unsubscribes at once so the text is loaded only the first time the window loads.
      Loaded -= OnLoaded;
      var model = DataContext as FenritorAboutViewModel;
      // Without a FenritorAboutViewModel the box stays empty and no error is shown.
      if (model == null)
        return;
      // The using block also accepts a null stream, which is then skipped.
      using (var stream = model.GetLicenseAgreementRtfDocument())
      {
        if (stream != null)
        {
          RichTextBox.Selection.Load(stream, DataFormats.Rtf);
        }
      }
    }

    private void OnPreviewKeyDown(object sender, KeyEventArgs arguments)
    {
      // Escape closes without setting DialogResult, so ShowDialog reports false, unlike
      // CloseCommand.
      if (arguments.Key == System.Windows.Input.Key.Escape) 
        Close();
    }
    #endregion
  }
}
