using System.Windows;
using System.Windows.Documents;

namespace Dravenex.Helpers
{
    /// <summary>
    /// The document and visual-tree helpers of XamlHelper, in the extension form the Manager calls
    /// them (About page, list text boxes).
    /// </summary>
    internal static class XamlExtensions
    {
        public static string GetXamlFromDocument(this FlowDocument document)
        {
            return XamlHelper.GetXamlFromDocument(document);
        }

        public static string GetPlainTextFromXamlLayout(this string xamlDocument)
        {
            return XamlHelper.GetPlainTextFromXamlLayout(xamlDocument);
        }

        public static T FindParentOfType<T>(this DependencyObject child) where T : DependencyObject
        {
            return XamlHelper.FindParentOfType<T>(child);
        }
    }
}
