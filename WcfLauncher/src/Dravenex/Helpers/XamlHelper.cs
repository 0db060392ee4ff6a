/*
 * Static helpers for WPF flow documents and visual trees. A FlowDocument is saved to XAML markup,
 * and XAML markup is parsed back into plain text; both go through a TextRange over an in-memory
 * UTF-8 stream. An extension method adds a blank row that spans two columns to a table row group.
 * Two searches walk the visual tree: one goes down from a root and matches by element name, the
 * other goes up from a child and matches by type.
 */
using System.Collections.Generic;
using System.IO;
using System.Management;
using System.Text;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Controls;
using System.Windows.Media;
using sharpPDF;

namespace Dravenex.Helpers
{
    internal static class XamlHelper
    {
        #region Plain text from layout (XAML)
        /// <summary>
        /// Returns the content as XAML markup, read back as the UTF-8 that TextRange.Save writes.
        /// </summary>
        internal static string GetXamlFromDocument(FlowDocument oDoc)
        {
            using (var stream = new MemoryStream())
            {
                var range = new TextRange(oDoc.ContentStart, oDoc.ContentEnd);
                range.Save(stream, DataFormats.Xaml);
                // ToArray copies the whole buffer whatever the stream position is, so the stream
                // does not need to be rewound after Save.
                return Encoding.UTF8.GetString(stream.ToArray());
            }
        }

        internal static string GetPlainTextFromXamlLayout(string xamlDocument)
        {
            // A new empty document serves only as the parsing target: Load replaces its whole
            // content range, and Text then returns the characters without any markup.
            var doc = new FlowDocument();
            using (var memoryStream = new MemoryStream(Encoding.UTF8.GetBytes(xamlDocument)))
            {
                var textRange = new TextRange(doc.ContentStart, doc.ContentEnd);
                textRange.Load(memoryStream, DataFormats.Xaml);
                return textRange.Text;
            }
        }
        #endregion

        #region TableRowGroup
        internal static void AddEmptyRow(this TableRowGroup rowGroups)
        {
            var emptyRow = new TableRow();
            rowGroups.Rows.Add(emptyRow);

            // A ColumnSpan of 2 makes this one empty cell stretch across two columns, so the row
            // fills a two-column table. The empty Paragraph gives the cell block content.
            var cellEmpty = new TableCell(new Paragraph()) { ColumnSpan = 2 };
            emptyRow.Cells.Add(cellEmpty);
        }
        #endregion

        #region find element in tree
        /// <summary>
        /// Depth-first search that uses an explicit stack instead of recursion. Root is checked
        /// first, and the first FrameworkElement whose Name equals name is returned, or null if
        /// none matches. A child that is not a FrameworkElement is never pushed, so nothing below
        /// it is searched.
        /// </summary>
        internal static FrameworkElement FindDescendantFrameworkElementByName(string name, FrameworkElement root)
        {
            var stack = new Stack<FrameworkElement>();
            stack.Push(root);

            while (stack.Count > 0)
            {
                // Make sure it's popped off! A stack could blow up with not enough memory available.

                FrameworkElement current = stack.Pop();

                if (current.Name == name)
                    return current;

                int count = VisualTreeHelper.GetChildrenCount(current);
                for (int i = 0; i < count; i++)
                {
                    DependencyObject child = VisualTreeHelper.GetChild(current, i);
                    if (child is FrameworkElement)
                        stack.Push((FrameworkElement)child);
                }
            }
            return null;
        }
        /// <summary>
        /// Walks up the visual parents recursively, starting at the parent of child, so child
        /// itself is never returned even when it is a T. Returns the nearest ancestor of type T, or
        /// null once the top of the tree is reached.
        /// </summary>
        public static T FindParentOfType<T>(DependencyObject child) where T : DependencyObject
        {
            //get parent item
            DependencyObject parentObject = VisualTreeHelper.GetParent(child);

            //we've reached the end of the tree
            if (parentObject == null)
                return null;

            //check if the parent matches the type we're looking for
            var parent = parentObject as T;
            if (parent != null)
                return parent;

            //use recursion to proceed with next level
            return FindParentOfType<T>(parentObject);
        }

        #endregion
    }
}
