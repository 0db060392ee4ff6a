/*
 * Builds a SOAP envelope for a method call by string concatenation and turns a SOAP response back
 * into plain values. Writing places one child element per parameter name inside the method
 * element. Reading walks Envelope, then Body, then down to the result element, strips schema
 * children and folds what remains into a scalar, a nested object array or null.
 */
using System;
using System.Xml;
using WcfLauncher.RemoteManager;

namespace Manager.ViewModel
{
    class Soap
    {

        /// <summary>
        /// Names are inserted unescaped, so markup characters in them change the XML.
        /// values must be at least as long as names.
        /// </summary>
        public static string WriteDocument(string method, string[] names, object[] values, string ns, string defaultNs, string encodingStyle)
        {
            // The desns0 prefix and its namespace declaration appear only when defaultNs is
            // non-empty, and the encodingStyle attribute only when encodingStyle is non-empty. For
            // example, method "Add" with ns "urn:x" and no defaultNs opens as <Add xmlns="urn:x">.
            string doc = "<?xml version=\"1.0\" encoding=\"utf-8\" ?>\n\t" +
                "<soap:Envelope " +
                (!String.IsNullOrEmpty(defaultNs) ? "xmlns:desns0=\"" + defaultNs + "\" " : "" )
                + "xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" " +
                "xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\" " +
                "xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"  " +
                "xmlns:soapenc=\"http://schemas.xmlsoap.org/soap/encoding/\">" +
                 "\n\t\t<soap:Body" +
                  (!String.IsNullOrEmpty(encodingStyle) ? " encodingStyle=\"" + encodingStyle + "\"" : "") +
                ">\n\t\t\t<" + (!String.IsNullOrEmpty(defaultNs) ? "desns0:" : "") + method;
            if (!String.IsNullOrEmpty(ns))
            {
                doc += " xmlns=\"" + ns + "\">";
            }
            else
            {
                doc += ">";
            }
            for (int i = 0; i < names.Length; i++)
            {
                // Each value goes through SecurityElement.Escape, which replaces <, >, &, quotes
                // and apostrophes, while the element name is written as given.
                doc += "\n\t\t\t\t<" + names[i] + ">" + System.Security.SecurityElement.Escape(values[i]?.ToString()) + "</" + names[i] + ">";
            }
            doc += "\n\t\t\t</" + (!String.IsNullOrEmpty(defaultNs) ? "desns0:" : "") + method + ">";
            doc += "\n\t\t</soap:Body>";
            doc += "\n\t</soap:Envelope>";
            return doc;

        }


        public static object ReadDocument(string soap)
        {
            XmlDesigner xd = new XmlDesigner();
            xd.LoadXml(soap);
            XmlNode root = xd.GetChild(xd, "Envelope");
            XmlNode body = xd.GetChild(root, "Body");
            // Takes the first child of the Body's first child, that is, the result element inside
            // the response wrapper; an empty Body makes FirstChild null and the access throws.
            XmlNode ret = (body as XmlNode).FirstChild.FirstChild;
            XmlNode xs = xd.GetChild(ret, "schema");
            // Re-queries after each removal, so every schema child is stripped before conversion,
            // not just the first.
            while (xs != null)
            {
                ret.RemoveChild(xs);
                xs = xd.GetChild(ret, "schema");
            }
            return getValue(xd, ret);
        }

        /// <summary>
        /// A null node or one without children yields null. A single text or CDATA child yields
        /// that node's value. A single element child is unwrapped recursively, and several children
        /// yield an object array of their converted values. For example,
        /// &lt;r&gt;&lt;a&gt;1&lt;/a&gt;&lt;b&gt;2&lt;/b&gt;&lt;/r&gt; gives a two-element array
        /// holding the values of a and b.
        /// </summary>
        private static object getValue(XmlDesigner root, XmlNode n)
        {
            if (n == null || n.ChildNodes.Count == 0) return null;
            if(n.ChildNodes.Count == 1) {
                if (n.FirstChild.NodeType == XmlNodeType.Text || n.FirstChild.NodeType == XmlNodeType.CDATA) {
                    return root.GetValue(n);
                } else {
                    return getValue(root, n.FirstChild);
                }
            }
                        
            object[] ret = new object[n.ChildNodes.Count];
            for (int i = 0; i < ret.Length; i++)
            {
                    ret[i] = getValue(root, n.ChildNodes[i]);
            }
            return ret;

        }

    }
}
