using System.Windows.Controls;

namespace Mapper
{
  /// <summary>
  /// Interaction logic for XsfToText.xaml
  /// </summary>
  public partial class XsfToText : UserControl
  {
    public XsfToText()
    {
      // This page sets no focus target when it becomes visible.
      InitializeComponent();
    }
  }
}
