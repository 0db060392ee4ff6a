/*
 * Converts WPF flow documents to and from XAML text and searches the visual tree. ToXamlString
 * saves a document's whole content as UTF-8 XAML, and ToPlainText loads that text into a fresh
 * document to read its text back. FindByName searches down from a root, and FindAncestor searches
 * up by type.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;

namespace Dravenex.Helpers
{
	internal static class VisualHelpers
	{
		internal static string ToXamlString(FlowDocument document)
		{
			using (MemoryStream memoryStream = new MemoryStream())
			{
				new TextRange(document.ContentStart, document.ContentEnd).Save(memoryStream, DataFormats.Xaml);
				// ToPlainText uses the same UTF-8 encoding to turn this string back into bytes.
				return Encoding.UTF8.GetString(memoryStream.ToArray());
			}
		}

		internal static string ToPlainText(string xaml)
		{
			FlowDocument flowDocument = new FlowDocument();
			using (MemoryStream memoryStream = new MemoryStream(Encoding.UTF8.GetBytes(xaml)))
			{
				TextRange textRange = new TextRange(flowDocument.ContentStart, flowDocument.ContentEnd);
				textRange.Load(memoryStream, DataFormats.Xaml);
				return textRange.Text;
			}
		}

		internal static void AddEmptyRow(this TableRowGroup rowGroup)
		{
			TableRow tableRow = new TableRow();
			// The one empty cell spans two columns, so this adds a blank row to a two-column
			// table.
			tableRow.Cells.Add(new TableCell(new Paragraph())
			{
				ColumnSpan = 2
			});
			rowGroup.Rows.Add(tableRow);
		}

		internal static FrameworkElement FindByName(string name, FrameworkElement root)
		{
			// A depth-first search with an explicit stack, which returns the first match and may
			// return the root itself.
			Stack<FrameworkElement> stack = new Stack<FrameworkElement>();
			stack.Push(root);
			while (stack.Count > 0)
			{
				FrameworkElement element = stack.Pop();
				if (element.Name == name)
				{
					return element;
				}
				int childrenCount = VisualTreeHelper.GetChildrenCount(element);
				for (int index = 0; index < childrenCount; index++)
				{
					DependencyObject child = VisualTreeHelper.GetChild(element, index);
					// Children that are not FrameworkElements are skipped, along with everything
					// below them.
					if (child is FrameworkElement)
					{
						stack.Push((FrameworkElement)child);
					}
				}
			}
			return null;
		}

		public static T0 FindAncestor<T0>(DependencyObject dep) where T0 : DependencyObject
		{
			DependencyObject parent = VisualTreeHelper.GetParent(dep);
			if (parent == null)
			{
				return default(T0);
			}
			T0 ancestor = parent as T0;
			if (ancestor != null)
			{
				return ancestor;
			}
			// Each call climbs one parent. The element passed in is never returned itself.
			return FindAncestor<T0>(parent);
		}
	}
}
