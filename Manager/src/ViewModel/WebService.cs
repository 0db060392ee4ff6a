using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml;

namespace Manager.ViewModel
{
    /// <summary>
    /// The calls chosen in the web-service plug-in, by alias (methods) and the services they
    /// belong to, by description address (webServices).
    /// </summary>
    internal static class Methods
    {
        public static HashTable methods;
        public static HashTable webServices;
    }

    /// <summary>
    /// The methods of a service; a method is also found by its name.
    /// </summary>
    internal class MethodList : List<Method>
    {
        public Method this[string name]
        {
            get { return this.FirstOrDefault(m => m.Name == name); }
        }
    }

    /// <summary>
    /// A SOAP web service read from its WSDL description (Load): its address, target namespace,
    /// the SOAP 1.1 operations of its first SOAP port, and the credentials used to reach it.
    /// </summary>
    internal class WebService
    {
        private const string SoapEncoding = "http://schemas.xmlsoap.org/soap/encoding/";

        public WebService()
        {
            Methods = new MethodList();
            Cypher = CypherMethod.None;
        }

        public WebService(string uri, string targetNamespace) : this()
        {
            Uri = uri;
            TargetNamespace = targetNamespace;
        }

        public string Uri { get; set; }
        public string TargetNamespace { get; set; }
        public string User { get; set; }
        public string Password { get; set; }
        public string Domain { get; set; }
        public CypherMethod Cypher { get; set; }
        public MethodList Methods { get; private set; }

        public Method this[string name]
        {
            get { return Methods[name]; }
        }

        /// <summary>
        /// Reads a WSDL 1.1 document: one Method per operation of the first SOAP binding that has
        /// a port, with its parameters and return type taken from the messages (rpc) or from the
        /// schema elements they name (document). Earlier methods are dropped. False when the text
        /// is no WSDL.
        /// </summary>
        public bool Load(string wsdl)
        {
            Methods.Clear();
            var xml = new XmlDesigner();
            if (!xml.Load(wsdl) || xml.DocumentElement == null || xml.DocumentElement.LocalName != "definitions")
                return false;
            XmlNode definitions = xml.DocumentElement;
            TargetNamespace = xml.GetAttributeString(definitions, "targetNamespace");

            // The first port with a SOAP address gives the binding and the address of the calls.
            XmlNode binding = null;
            string address = string.Empty;
            foreach (XmlNode service in xml.GetChildren(definitions, "service"))
            {
                foreach (XmlNode port in xml.GetChildren(service, "port"))
                {
                    XmlNode soapAddress = xml.GetChild(port, "address");
                    if (soapAddress == null || soapAddress.NamespaceURI != "http://schemas.xmlsoap.org/wsdl/soap/")
                        continue;
                    string bindingName = LocalName(xml.GetAttributeString(port, "binding"));
                    binding = xml.GetChildren(definitions, "binding").FirstOrDefault(b => xml.GetAttributeString(b, "name") == bindingName);
                    address = xml.GetAttributeString(soapAddress, "location");
                    if (binding != null)
                        break;
                }
                if (binding != null)
                    break;
            }
            if (binding == null)
                return false;

            string bindingStyle = xml.GetAttributeString(xml.GetChild(binding, "binding"), "style", "document");
            string portTypeName = LocalName(xml.GetAttributeString(binding, "type"));
            XmlNode portType = xml.GetChildren(definitions, "portType").FirstOrDefault(p => xml.GetAttributeString(p, "name") == portTypeName);

            foreach (XmlNode operation in xml.GetChildren(binding, "operation"))
            {
                string name = xml.GetAttributeString(operation, "name");
                XmlNode soapOperation = xml.GetChild(operation, "operation");
                string style = xml.GetAttributeString(soapOperation, "style", bindingStyle);
                XmlNode body = xml.GetChild(xml.GetChild(operation, "input"), "body");
                bool encoded = xml.GetAttributeString(body, "use") == "encoded";

                var method = new Method(this, name)
                {
                    Address = address,
                    SoapAction = xml.GetAttributeString(soapOperation, "soapAction"),
                    Uri = Uri,
                    TargetNamespace = TargetNamespace,
                    BindingType = style == "rpc" ? BindingType.Rpc : BindingType.Document,
                    EncodingStyle = encoded ? SoapEncoding : string.Empty,
                    BodyNamespace = xml.GetAttributeString(body, "namespace", TargetNamespace)
                };

                XmlNode abstractOperation = xml.GetChildren(portType, "operation").FirstOrDefault(o => xml.GetAttributeString(o, "name") == name);
                if (abstractOperation != null)
                {
                    method.Documentation = xml.GetString(xml.GetChild(abstractOperation, "documentation")).Trim();
                    var inputs = MessageParts(xml, definitions, xml.GetChild(abstractOperation, "input"), method.BindingType);
                    foreach (var part in inputs)
                        method.Parameters.Add(new Parameter(method, part.Key) { TypeName = part.Value });
                    var outputs = MessageParts(xml, definitions, xml.GetChild(abstractOperation, "output"), method.BindingType);
                    if (outputs.Count > 0)
                        method.Return = new Parameter(method, outputs[0].Key) { TypeName = outputs[0].Value };
                }
                Methods.Add(method);
            }
            return true;
        }

        /// <summary>
        /// Name and type of each value of a message. For document style the message part names a
        /// schema element whose sequence holds the values; for rpc the parts are the values.
        /// </summary>
        private static List<KeyValuePair<string, string>> MessageParts(XmlDesigner xml, XmlNode definitions, XmlNode io, BindingType style)
        {
            var result = new List<KeyValuePair<string, string>>();
            if (io == null)
                return result;
            string messageName = LocalName(xml.GetAttributeString(io, "message"));
            XmlNode message = xml.GetChildren(definitions, "message").FirstOrDefault(m => xml.GetAttributeString(m, "name") == messageName);
            foreach (XmlNode part in xml.GetChildren(message, "part"))
            {
                string element = xml.GetAttributeString(part, "element");
                if (style == BindingType.Document && !string.IsNullOrEmpty(element))
                {
                    XmlNode schemaElement = FindSchemaElement(xml, definitions, LocalName(element));
                    foreach (XmlNode child in SequenceElements(xml, definitions, schemaElement))
                        result.Add(new KeyValuePair<string, string>(xml.GetAttributeString(child, "name"), LocalName(xml.GetAttributeString(child, "type", "unknown"))));
                }
                else
                {
                    result.Add(new KeyValuePair<string, string>(xml.GetAttributeString(part, "name"), LocalName(xml.GetAttributeString(part, "type", "unknown"))));
                }
            }
            return result;
        }

        private static XmlNode FindSchemaElement(XmlDesigner xml, XmlNode definitions, string name)
        {
            foreach (XmlNode schema in xml.GetChildren(xml.GetChild(definitions, "types"), "schema"))
                foreach (XmlNode element in xml.GetChildren(schema, "element"))
                    if (xml.GetAttributeString(element, "name") == name)
                        return element;
            return null;
        }

        private static IEnumerable<XmlNode> SequenceElements(XmlDesigner xml, XmlNode definitions, XmlNode element)
        {
            XmlNode complexType = xml.GetChild(element, "complexType");
            if (complexType == null && element != null)
            {
                // The element may name a global complex type instead of holding one.
                string typeName = LocalName(xml.GetAttributeString(element, "type"));
                foreach (XmlNode schema in xml.GetChildren(xml.GetChild(definitions, "types"), "schema"))
                    foreach (XmlNode type in xml.GetChildren(schema, "complexType"))
                        if (xml.GetAttributeString(type, "name") == typeName)
                            complexType = type;
            }
            XmlNode sequence = xml.GetChild(complexType, "sequence") ?? xml.GetChild(complexType, "all");
            return xml.GetChildren(sequence, "element");
        }

        private static string LocalName(string qualifiedName)
        {
            if (string.IsNullOrEmpty(qualifiedName))
                return qualifiedName;
            int colon = qualifiedName.IndexOf(':');
            return colon >= 0 ? qualifiedName.Substring(colon + 1) : qualifiedName;
        }
    }

    /// <summary>
    /// One call of a web service, with the alias under which the plug-in uses it.
    /// </summary>
    internal class Method
    {
        public Method(WebService parent, string name)
        {
            Parent = parent;
            Name = name;
            Alias = string.Empty;
            Documentation = string.Empty;
            Parameters = new List<Parameter>();
        }

        public WebService Parent { get; private set; }
        public string Name { get; private set; }
        public string Alias { get; set; }
        public string Address { get; set; }
        public string SoapAction { get; set; }
        public UrlType UrlType { get; set; }
        public string Uri { get; set; }
        public string TargetNamespace { get; set; }
        public BindingType BindingType { get; set; }
        public string EncodingStyle { get; set; }
        public string BodyNamespace { get; set; }
        public string Documentation { get; set; }
        public List<Parameter> Parameters { get; private set; }
        public Parameter Return { get; set; }

        /// <summary>
        /// Posts the SOAP request to the method's address with the service's credentials and
        /// returns the answer as Soap.ReadDocument gives it (a value, or an array of values).
        /// </summary>
        public object Execute(object[] values)
        {
            string[] names = Parameters.Select(p => p.Name).ToArray();
            bool rpc = BindingType == BindingType.Rpc;
            string request = Soap.WriteDocument(Name, names, values,
                rpc ? null : TargetNamespace,
                rpc ? BodyNamespace : null,
                EncodingStyle);

            using (var client = new WebClient())
            {
                client.Encoding = Encoding.UTF8;
                client.Headers[HttpRequestHeader.ContentType] = "text/xml; charset=utf-8";
                client.Headers["SOAPAction"] = "\"" + SoapAction + "\"";
                if (Parent != null && Parent.Cypher != CypherMethod.None)
                {
                    if (Parent.Cypher == CypherMethod.System)
                    {
                        client.Credentials = CredentialCache.DefaultCredentials;
                    }
                    else
                    {
                        var credentialCache = new CredentialCache();
                        var scheme = Parent.Cypher.ToString().ToUpper();
                        credentialCache.Add(new System.Uri(Address), scheme == "MD5" ? "Digest" : scheme,
                            new NetworkCredential(Parent.User, Parent.Password, Parent.Domain));
                        client.Credentials = credentialCache;
                    }
                }
                string response;
                try
                {
                    response = client.UploadString(Address, "POST", request);
                }
                catch (WebException ex) when (ex.Response != null)
                {
                    // A SOAP fault comes back as an error status with the fault in the body.
                    using (var reader = new System.IO.StreamReader(ex.Response.GetResponseStream(), Encoding.UTF8))
                        response = reader.ReadToEnd();
                }
                return Soap.ReadDocument(response);
            }
        }
    }

    internal class Parameter
    {
        public Parameter(Method parent, string name)
        {
            Parent = parent;
            Name = name;
            Alias = string.Empty;
            TypeName = "unknown";
        }

        public Method Parent { get; private set; }
        public string Name { get; private set; }
        public string Alias { get; set; }
        public string TypeName { get; set; }
    }

    /// <summary>
    /// A saved call as the plug-in's list shows it: alias, service address, method name and
    /// parameters.
    /// </summary>
    public class WebServiceMethod
    {
        public WebServiceMethod()
        {
            Parameters = new List<WebServiceParameter>();
        }

        public string Alias { get; set; }
        public string Uri { get; set; }
        public string Name { get; set; }
        public List<WebServiceParameter> Parameters { get; private set; }
    }

    public class WebServiceParameter
    {
        public string Alias { get; set; }
        public string Type { get; set; }
    }

    /// <summary>
    /// A row of the alias grid of the web-service form: a method or parameter description and the
    /// alias typed for it.
    /// </summary>
    public class MethodAliasItem : INotifyPropertyChanged
    {
        private string _alias;

        public MethodAliasItem(string name, string alias)
        {
            Name = name;
            _alias = alias;
        }

        public string Name { get; private set; }

        public string Alias
        {
            get { return _alias; }
            set
            {
                if (_alias != value)
                {
                    _alias = value;
                    PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Alias"));
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
