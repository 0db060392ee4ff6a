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
					// The index is the position among all child nodes, counting text and other
					// names, and it is zero-based, whereas XPath positions start at 1.
					for (int i = 0; i < parent.ChildNodes.Count; i++)
					{
						if (parent.ChildNodes[i].Equals(element))
						{
							path = path + "[" + i.ToString(CultureInfo.InvariantCulture) + "]";
							break;
						}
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
