using System;
using System.Globalization;
using System.Xml;

namespace DorvaRia
{
	/// <summary>
	/// Méthodes étendues pour les conversions entre objets
	/// </summary>
	public static partial class VariantHelper
	{
		/// <summary>
		/// Obtient le chemin XPath se rapportant au noeud
		/// </summary>
		public static string GetXPath_UsingPreviousSiblings(this XmlNode element)
		{
			string path = "/" + element.Name;

			var parent = element.ParentNode as XmlElement;
			if (parent != null)
			{
				// An index is added only when the parent holds more than one child element with
				// this name.
				bool doIndex = Convert.ToInt32(parent.CreateNavigator().Evaluate("count(" + element.Name + ")")) > 1;
				if (doIndex)
				{
					// The index is the one-based position among the child nodes that share this
					// name, as XPath positions start at 1.
					int index = 1;
					for (int i = 0; i < parent.ChildNodes.Count; i++)
					{
						if (parent.ChildNodes[i].Equals(element))
						{
							path = path + "[" + index.ToString(CultureInfo.InvariantCulture) + "]";
							break;
						}
						if (parent.ChildNodes[i].Name == element.Name)
							index++;
					}
				}
				// Recursion stops at a node whose parent is not an XmlElement, such as the
				// document node.
				path = GetXPath_UsingPreviousSiblings(parent) + path;
			}
			return path;
		}
	}
}
