namespace Mapper;

/// <summary>
///     Interaction logic for ReplaceString.xaml
/// </summary>
public partial class ReplaceString
{
    public ReplaceString()
    {
        InitializeComponent();
    }
}
