using System.Reflection;
using System.Runtime.InteropServices;
using Dravenex;
using Fenritor.MSBuild.Sdk.Attributes;

[assembly: AssemblyTitle("SyvaTor")]
[assembly: AssemblyDescription("Label print plug-in")]
[assembly: AssemblyCompany("DRAVENEX Corporation SAS")]
[assembly: AssemblyProduct(Product.ServiceName)]
[assembly: AssemblyCopyright(Product.Copyright)]
[assembly: AssemblyVersion(Product.AssemblyVersion)]
[assembly: AssemblyFileVersion(Product.AssemblyFileVersion)]
[assembly: ComVisible(false)]
[assembly: Version(Product.ProductVersion)]
[assembly: ServiceSettings(Product.ServiceName, Product.MutexName, Product.SbsServiceName, Product.DefaultPrintEnginesCount)]
[assembly: LicenseDetails(Product.SupportedQuaneRelVersion, Product.ProductVersion, Product.AssemblyFileVersion)]
[assembly: WixLicense(Product.SupportedQuaneRelVersion, Product.ProductVersion, Product.AssemblyFileVersion)]
