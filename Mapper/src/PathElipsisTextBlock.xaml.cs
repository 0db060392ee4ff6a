/*
 * Displays a file path in a text block, shortening it with the shell function PathCompactPathEx
 * until its rendered width fits the surrounding border. The text is recomputed both when the Path
 * dependency property changes and when the border is resized, using the text block's own font
 * settings for measurement.
 */
using System.Runtime.InteropServices;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace Mapper;

/// <summary>
///     Interaction logic for PathElipsisTextBlock.xaml
/// </summary>
public partial class PathElipsisTextBlock
{
    /// <summary>
    /// Defaults to an empty string; every change runs PathChangedCallback, which rewrites the inner
    /// text block.
    /// </summary>
    public static readonly DependencyProperty PathProperty = DependencyProperty.Register("Path", typeof(string),
        typeof(PathElipsisTextBlock), new UIPropertyMetadata(string.Empty, PathChangedCallback));

    public PathElipsisTextBlock()
    {
        InitializeComponent();
    }

    public string Path
    {
        get => (string)GetValue(PathProperty);
        set => SetValue(PathProperty, value);
    }

    private static void PathChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
    {
        if (d is PathElipsisTextBlock control) control.textBlock.Text = control.EllipsisPath(control.Path);
    }

    /// <summary>
    /// Measures the full path first and returns it unchanged if it fits. Otherwise it asks the
    /// shell for compacted forms at decreasing character limits, from the full length down to zero,
    /// and returns the first one whose measured width fits. For a 60-character path in a narrow
    /// border it tries limits 60, 59, 58 and so on, measuring each result, so the cost grows with
    /// path length. If no limit fits, the result is empty.
    /// </summary>
    private string EllipsisPath(string candidate)
    {
        if (string.IsNullOrEmpty(candidate)) return string.Empty;
        var ft = new FormattedText(candidate,
            System.Globalization.CultureInfo.CurrentUICulture, FlowDirection.LeftToRight,
            new Typeface(textBlock.FontFamily, textBlock.FontStyle, textBlock.FontWeight, textBlock.FontStretch),
            textBlock.FontSize, Brushes.Black);

        // Before layout, ActualWidth is zero, so a non-empty path normally falls through to the
        // shortening loop.
        if (ft.Width <= border.ActualWidth) return candidate;

        for (var i = candidate.Length; i >= 0; --i)
        {
            var output = new StringBuilder(i);
            PathCompactPathEx(output, candidate, i, 0);
            var test = output.ToString();
            ft = new FormattedText(test,
                System.Globalization.CultureInfo.CurrentUICulture, FlowDirection.LeftToRight,
                new Typeface(textBlock.FontFamily, textBlock.FontStyle, textBlock.FontWeight, textBlock.FontStretch),
                textBlock.FontSize, Brushes.Black);
            if (ft.Width <= border.ActualWidth) return test;
        }

        // Reached only when even the zero-length attempt measured wider than the border.
        return string.Empty;
    }

    /// <summary>
    /// The boolean result is not checked; the output buffer is read as it stands.
    /// </summary>
    [DllImport("shlwapi.dll", CharSet = CharSet.Auto)]
    private static extern bool PathCompactPathEx([Out] StringBuilder pszOut, string szPath, int cchMax, int dwFlags);

    /// <summary>
    /// Rerunning on resize keeps the shortened text matched to the border's current width.
    /// </summary>
    private void Border_OnSizeChanged(object sender, SizeChangedEventArgs e)
    {
        textBlock.Text = EllipsisPath(Path);
    }
}
