namespace Mapper;

/// <summary>
///     Interaction logic for OccurencesString.xaml
/// </summary>
public partial class OccurencesString
{
    public OccurencesString()
    {
        InitializeComponent();
    }
}
