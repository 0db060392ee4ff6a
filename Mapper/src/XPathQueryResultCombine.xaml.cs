/*
 * Wizard page control whose code only loads its XAML layout and has no handlers of its own.
 */
using System.Windows.Controls;
using Mapper.ViewModel;

namespace Mapper
{
  /// <summary>
  /// Interaction logic for XPathQueryResultCombine.xaml
  /// </summary>
  public partial class XPathQueryResultCombine : UserControl
  {
    #region XPathQueryResultCombine
    public XPathQueryResultCombine()
    {
      InitializeComponent();
    }
    #endregion
  }
}
