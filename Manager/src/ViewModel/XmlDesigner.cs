using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;

namespace Manager.ViewModel
{
    /// <summary>
    /// XML document with the small helpers the web-service pieces use: children and attributes by
    /// local name, so prefixed nodes (soap:Envelope, wsdl:operation) are found by their plain
    /// name. Files are saved in the encoding given at construction.
    /// </summary>
    internal class XmlDesigner : XmlDocument
    {
        private readonly Encoding _encoding;

        /// <summary>
        /// UTF-8 when no encoding is given.
        /// </summary>
        public XmlDesigner() : this(Encoding.UTF8)
        {
        }

        public XmlDesigner(Encoding encoding)
        {
            _encoding = encoding;
        }

        /// <summary>
        /// Loads XML text; false when it is empty or not well formed.
        /// </summary>
        public new bool Load(string xml)
        {
            // This hides XmlDocument.Load(string), which takes a file name; here the argument is
            // the XML text itself. A call through an XmlDocument reference still reaches the file
            // overload.
            if (string.IsNullOrEmpty(xml))
                return false;
            try
            {
                LoadXml(xml);
                return true;
            }
            catch (XmlException)
            {
                return false;
            }
        }

        public XmlNodeList Path(string path)
        {
            // Plain XPath. A prefix in the path needs a namespace manager, which this overload
            // does not take.
            return SelectNodes(path);
        }

        public XmlNode GetChild(XmlNode node, string name)
        {
            if (node == null)
                return null;
            // Only element children match, by local name, so both soap:Body and Body match "Body".
            // The first in document order wins.
            foreach (XmlNode child in node.ChildNodes)
                if (child.NodeType == XmlNodeType.Element && child.LocalName == name)
                    return child;
            return null;
        }

        public IEnumerable<XmlNode> GetChildren(XmlNode node, string name)
        {
            var children = new List<XmlNode>();
            if (node != null)
                foreach (XmlNode child in node.ChildNodes)
                    if (child.NodeType == XmlNodeType.Element && child.LocalName == name)
                        children.Add(child);
            return children;
        }

        public string GetString(XmlNode node)
        {
            // A missing node gives an empty string, while GetValue gives null.
            return node?.InnerText ?? string.Empty;
        }

        public object GetValue(XmlNode node)
        {
            return node?.InnerText;
        }

        public string GetAttributeString(XmlNode node, string name, string defaultValue = "")
        {
            // Attributes are looked up by full name, prefix included, unlike children.
            var attribute = node?.Attributes?[name];
            return attribute != null ? attribute.Value : defaultValue;
        }

        public int GetAttributeInt(XmlNode node, string name, int defaultValue = 0)
        {
            // A missing or non-numeric attribute gives defaultValue: "12" gives 12, "12a" gives 0.
            return int.TryParse(GetAttributeString(node, name, null), out int value) ? value : defaultValue;
        }

        public XmlNode AppendChild(XmlNode parent, string name)
        {
            return parent.AppendChild(CreateElement(name));
        }

        public void SetAttribute(XmlNode node, string name, string value)
        {
            var attribute = CreateAttribute(name);
            attribute.Value = value ?? string.Empty;
            // SetNamedItem replaces an attribute of the same name, so setting it twice keeps one.
            node.Attributes.SetNamedItem(attribute);
        }

        public void SetAttribute(XmlNode node, string name, int value)
        {
            SetAttribute(node, name, value.ToString());
        }

        public void SetValue(XmlNode node, string value)
        {
            node.InnerText = value ?? string.Empty;
        }

        public void SaveToFile(string fileName)
        {
            // Indented with CRLF line ends. Encoding.UTF8 also writes a byte-order mark at the
            // start of the file.
            var settings = new XmlWriterSettings { Encoding = _encoding, Indent = true, NewLineChars = "\r\n" };
            using (var writer = XmlWriter.Create(fileName, settings))
                Save(writer);
        }
    }
}
