using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using System.Xml;
using Manager.ViewModel;
using Xunit;

namespace Program.Tests
{
	/// <summary>
	/// The management application's logic that runs without WPF (Manager): the web-service
	/// plug-in's description reader and call (WebService, Method, Soap), and the saved password.
	/// </summary>
	public class ManagerTests
	{
		private const string Tns = "http://tempuri.org/labels";

		/// <summary>
		/// A WSDL 1.1 description of one document/literal operation, "GetLabel(name, copies) as
		/// string", served at the address given.
		/// </summary>
		private static string Wsdl(string address) =>
$@"<?xml version=""1.0"" encoding=""utf-8""?>
<wsdl:definitions xmlns:wsdl=""http://schemas.xmlsoap.org/wsdl/"" xmlns:soap=""http://schemas.xmlsoap.org/wsdl/soap/""
    xmlns:s=""http://www.w3.org/2001/XMLSchema"" xmlns:tns=""{Tns}"" targetNamespace=""{Tns}"">
  <wsdl:types>
    <s:schema elementFormDefault=""qualified"" targetNamespace=""{Tns}"">
      <s:element name=""GetLabel"">
        <s:complexType><s:sequence>
          <s:element name=""name"" type=""s:string"" />
          <s:element name=""copies"" type=""s:int"" />
        </s:sequence></s:complexType>
      </s:element>
      <s:element name=""GetLabelResponse"">
        <s:complexType><s:sequence>
          <s:element name=""GetLabelResult"" type=""s:string"" />
        </s:sequence></s:complexType>
      </s:element>
    </s:schema>
  </wsdl:types>
  <wsdl:message name=""GetLabelSoapIn""><wsdl:part name=""parameters"" element=""tns:GetLabel"" /></wsdl:message>
  <wsdl:message name=""GetLabelSoapOut""><wsdl:part name=""parameters"" element=""tns:GetLabelResponse"" /></wsdl:message>
  <wsdl:portType name=""LabelsSoap"">
    <wsdl:operation name=""GetLabel"">
      <wsdl:documentation>Returns the label of a name.</wsdl:documentation>
      <wsdl:input message=""tns:GetLabelSoapIn"" />
      <wsdl:output message=""tns:GetLabelSoapOut"" />
    </wsdl:operation>
  </wsdl:portType>
  <wsdl:binding name=""LabelsSoap"" type=""tns:LabelsSoap"">
    <soap:binding transport=""http://schemas.xmlsoap.org/soap/http"" />
    <wsdl:operation name=""GetLabel"">
      <soap:operation soapAction=""{Tns}/GetLabel"" style=""document"" />
      <wsdl:input><soap:body use=""literal"" /></wsdl:input>
      <wsdl:output><soap:body use=""literal"" /></wsdl:output>
    </wsdl:operation>
  </wsdl:binding>
  <wsdl:service name=""Labels"">
    <wsdl:port name=""LabelsSoap"" binding=""tns:LabelsSoap""><soap:address location=""{address}"" /></wsdl:port>
  </wsdl:service>
</wsdl:definitions>";

		[Fact]
		public void WebServiceReadsTheOperationsOfItsDescription()
		{
			var service = new WebService { Uri = "http://127.0.0.1/labels.asmx?wsdl" };

			Assert.True(service.Load(Wsdl("http://127.0.0.1/labels.asmx")));

			Method method = Assert.Single(service.Methods);
			Assert.Same(method, service["GetLabel"]);
			Assert.Equal(Tns, service.TargetNamespace);
			Assert.Equal("http://127.0.0.1/labels.asmx", method.Address);
			Assert.Equal(Tns + "/GetLabel", method.SoapAction);
			Assert.Equal("Returns the label of a name.", method.Documentation);
			Assert.Equal(new[] { "name:string", "copies:int" }, method.Parameters.Select(p => p.Name + ":" + p.TypeName));
			Assert.Equal("string", method.Return.TypeName);
		}

		[Fact]
		public void WebServiceRefusesATextThatIsNoDescription()
		{
			var service = new WebService();

			Assert.False(service.Load("<html><body>Not found</body></html>"));
			Assert.False(service.Load("not xml"));
			Assert.Empty(service.Methods);
		}

		/// <summary>
		/// The test call of the web-service form: the SOAP request goes to the method's address
		/// with its action, the values under the parameter names, and the answer's value comes
		/// back.
		/// </summary>
		[Fact]
		public void MethodExecutePostsTheSoapRequestAndReadsTheAnswer()
		{
			int port;
			var probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			string address = $"http://127.0.0.1:{port}/labels/";

			var listener = new HttpListener();
			listener.Prefixes.Add(address);
			listener.Start();
			try
			{
				string action = null, body = null;
				var server = Task.Run(() =>
				{
					var context = listener.GetContext();
					action = context.Request.Headers["SOAPAction"];
					using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
						body = reader.ReadToEnd();
					byte[] answer = Encoding.UTF8.GetBytes(
						"<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>" +
						$"<GetLabelResponse xmlns=\"{Tns}\"><GetLabelResult>LBL-7</GetLabelResult></GetLabelResponse></soap:Body></soap:Envelope>");
					context.Response.ContentType = "text/xml; charset=utf-8";
					context.Response.OutputStream.Write(answer, 0, answer.Length);
					context.Response.Close();
				});

				var service = new WebService();
				Assert.True(service.Load(Wsdl(address)));
				object result = service["GetLabel"].Execute(new object[] { "Box", 3 });

				Assert.True(server.Wait(10000));
				Assert.Equal("LBL-7", result);
				Assert.Equal("\"" + Tns + "/GetLabel\"", action);
				var request = new XmlDocument();
				request.LoadXml(body);
				var ns = new XmlNamespaceManager(request.NameTable);
				ns.AddNamespace("soap", "http://schemas.xmlsoap.org/soap/envelope/");
				ns.AddNamespace("t", Tns);
				Assert.Equal("Box", request.SelectSingleNode("/soap:Envelope/soap:Body/t:GetLabel/t:name", ns)?.InnerText);
				Assert.Equal("3", request.SelectSingleNode("/soap:Envelope/soap:Body/t:GetLabel/t:copies", ns)?.InnerText);
			}
			finally
			{
				listener.Close();
			}
		}

		/// <summary>A value with markup characters is sent as text of its element.</summary>
		[Fact]
		public void SoapRequestEscapesTheValues()
		{
			var request = new XmlDocument();
			request.LoadXml(Soap.WriteDocument("GetLabel", new[] { "name" }, new object[] { "A&B <c>" }, Tns, null, null));
			var ns = new XmlNamespaceManager(request.NameTable);
			ns.AddNamespace("soap", "http://schemas.xmlsoap.org/soap/envelope/");
			ns.AddNamespace("t", Tns);

			Assert.Equal("A&B <c>", request.SelectSingleNode("/soap:Envelope/soap:Body/t:GetLabel/t:name", ns)?.InnerText);
		}

		/// <summary>
		/// A list answer (a DataSet-like result with its inline schema) is read as one value per
		/// row, which the test form shows as a list; the schema is no row.
		/// </summary>
		[Fact]
		public void SoapAnswerWithSeveralValuesIsReadAsAList()
		{
			object result = Soap.ReadDocument(
				"<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body><GetListResponse><GetListResult>" +
				"<xs:schema xmlns:xs=\"http://www.w3.org/2001/XMLSchema\"><xs:element name=\"Item\" /></xs:schema>" +
				"<Item>a</Item><Item>b</Item></GetListResult></GetListResponse></soap:Body></soap:Envelope>");

			Assert.Equal(new object[] { "a", "b" }, Assert.IsType<object[]>(result));
		}

		/// <summary>
		/// The login's "save password": the Manager keeps it in its settings encrypted by SecureIt
		/// (MainViewModel.Connect) and reads it back at the next start; a damaged value gives an
		/// empty password, not an error.
		/// </summary>
		[Fact]
		public void SavedPasswordComesBackFromTheSettings()
		{
			var settings = Manager.Properties.Settings.Default;
			string before = settings.LastPassword;
			try
			{
				settings.LastPassword = PluginInterface.SecureIt.EncryptString(PluginInterface.SecureIt.ToSecureString("s3cret"));
				Assert.NotEqual("s3cret", settings.LastPassword);
				Assert.Equal("s3cret", PluginInterface.SecureIt.ToInsecureString(PluginInterface.SecureIt.DecryptString(settings.LastPassword)));

				settings.LastPassword = settings.LastPassword.Substring(0, settings.LastPassword.Length - 4) + "AAA=";
				Assert.Equal(string.Empty, PluginInterface.SecureIt.ToInsecureString(PluginInterface.SecureIt.DecryptString(settings.LastPassword)));
			}
			finally
			{
				settings.LastPassword = before;
			}
		}
	}
}
