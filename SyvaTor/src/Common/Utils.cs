/*
 * Static string and file helpers: text cleanup, localization, path resolution, and two XML
 * routines that find a root's File child by its name attribute. One deletes every match and saves;
 * the other returns the loaded document with one emptied or newly created File node for the caller
 * to fill. XPath queries quote the name through ToXPathLiteral, so any quote characters in it stay
 * literal.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml;
using System.Text.RegularExpressions;

namespace Common
{
	public static class Utils
	{
		private static readonly int[] invalidChars = { 0, 1, 2, 3, 4, 5, 6, 7, 8, 11, 12, 14, 15, 16, 17, 18, 19, 20, 21, 22, 23, 24, 25, 26, 27, 28, 29, 30, 31, 127 };

		/// <summary>
		/// Replaces each character whose code is in invalidChars with that code as two uppercase
		/// hex digits in brackets, so code 1 becomes "[01]"; one full-string Replace pass runs per
		/// listed code.
		/// </summary>
		public static string ConvertNonPrintableChar(this string str)
		{
			return invalidChars.Aggregate(str, (text, code) => text.Replace(new string(Convert.ToChar(code), 1), "["+code.ToString("X2")+"]"));
		}	

		public static void ClearSentinelXml(string filename, string name)
		{
			if (!File.Exists(filename))
			{
				return;
			}
			XmlDocument xmlDocument = new XmlDocument();
			XmlNodeList xmlNodeList = null;

			xmlDocument.Load(filename);

			xmlNodeList = xmlDocument.SelectNodes(string.Format("/*/File[@name={0}]", ToXPathLiteral(name)));
		
			if (xmlNodeList != null)
			{
				// Walks from the last match to the first; the file is saved whenever the query
				// returns a list, even one with no matches.
				for (int i = xmlNodeList.Count - 1; i >= 0; i--)
				{
					if (xmlNodeList[i].ParentNode != null)
					{
						xmlNodeList[i].ParentNode.RemoveChild(xmlNodeList[i]);
					}
				}

				xmlDocument.Save(filename);
			}
		}

		public static XmlDocument PrepareToWrite(string filename, string name, string rootName, ref XmlNode node)
		{
			XmlDocument xmlDocument = new XmlDocument();
			if (File.Exists(filename))
			{
				xmlDocument.Load(filename);
				// With an existing file, the matching File node is reused with all its children
				// removed; otherwise a new File element is appended under the existing root.
				XmlNode xmlNode = xmlDocument.SelectSingleNode(string.Format("/*/File[@name={0}]", ToXPathLiteral(name)));
				node = xmlNode;
				if (node != null)
				{
					while (node.FirstChild != null)
					{
						XmlNode xmlNode2 = node.RemoveChild(node.FirstChild);
					}
				}
				else
				{
					XmlElement documentElement = xmlDocument.DocumentElement;
					if (documentElement != null)
					{
						XmlElement xmlElement = xmlDocument.CreateElement("File");
                        xmlElement.SetAttribute("name", name);
						node = documentElement.AppendChild(xmlElement);
					}
				}
			}
			else
			{
				// With no file yet, builds a fresh document whose root is named rootName and holds
				// one File element.
				XmlNode xmlNode2 = xmlDocument.AppendChild(xmlDocument.CreateElement(rootName));
				XmlElement xmlElement = xmlDocument.CreateElement("File");
				xmlElement.SetAttribute("name", name);
				node = xmlNode2.AppendChild(xmlElement);
			}
			return xmlDocument;
		}

		private static string ToXPathLiteral(string value)
		{
			if (value == null)
			{
				return "''";
			}
			if (!value.Contains("'"))
			{
				return "'" + value + "'";
			}
			if (!value.Contains("\""))
			{
				return "\"" + value + "\"";
			}
			// When both quote kinds are present, a'b"c becomes concat('a', "'", 'b"c'), splitting
			// at each apostrophe.
			return "concat('" + value.Replace("'", "', \"'\", '") + "')";
		}

		public static string Localize(this string str, int language)
		{
			// Parts are separated by '|'; for "en|de", language 1 gives "de" and language 5 falls
			// back to part 0, "en".
			string[] array = str.Split('|');
			return array[(language < array.Length) ? language : 0].Trim();
		}

		public static string RemoveInvalidPathChars(this string path)
		{
			string pattern = new string(Path.GetInvalidPathChars());
			Regex regex = new Regex(string.Format("[{0}]", Regex.Escape(pattern)));

			return regex.Replace(path, string.Empty);
		}

		public static string Absolute(string filename, string rootpath)
		{
			if (rootpath.Length == 0)
			{

				return filename;
			}

			FileAttributes fileAttributes = FileAttributes.Normal;
			try
			{
				fileAttributes = File.GetAttributes(rootpath);
			}
			catch
			{
			}
			// A rootpath that names a file, or whose attributes could not be read, is replaced by
			// its directory.
			if ((fileAttributes & (FileAttributes.Directory | FileAttributes.Device)) == 0)
			{
				rootpath = Path.GetDirectoryName(rootpath);
			}
			if (rootpath == null)
			{
				return filename;
			}
			rootpath = rootpath.TrimEnd(new char[]
			{
				'\\'
			});
			if (filename.StartsWith("/"))
			{
				return rootpath + "\\" + filename.Substring(2);
			}
			if (filename.StartsWith("./"))
			{
				string directoryName = Path.GetDirectoryName(rootpath);
				if (directoryName != null)
				{
					return Path.Combine(directoryName, filename.Substring(3));
				}
			}
			return filename;
		}
	}
}
