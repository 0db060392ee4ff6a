namespace Mapper;

/// <summary>
///     Interaction logic for SetCharactersString.xaml
/// </summary>
public partial class SetCharactersString
{
    public SetCharactersString()
    {
        InitializeComponent();
    }
}
