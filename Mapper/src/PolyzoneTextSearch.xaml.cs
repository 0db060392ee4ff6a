#region usings

using System.Windows;
using System.Windows.Controls;

#endregion

namespace Mapper
{
  #region PolyzoneTextSearch
  /// <summary>
  /// The polyzone text search page.
  /// </summary>
  public partial class PolyzoneTextSearch : UserControl
  {
    #region PolyzoneTextSearch
    /// <summary>
    /// PolyzoneTextSearch
    /// </summary>
    public PolyzoneTextSearch()
    {
      // This page sets no focus target when it becomes visible.
      InitializeComponent();
    }
    #endregion
  }
  #endregion
}
