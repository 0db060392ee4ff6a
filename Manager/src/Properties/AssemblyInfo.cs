using System.Reflection;
using System.Runtime.InteropServices;
using Dravenex;
using Fenritor.MSBuild.Sdk.Attributes;

// Read by Dravenex.SpecialServiceInfo and the About box.
[assembly: AssemblyTitle("Manager")]
[assembly: AssemblyDescription("Management application of the label print service")]
[assembly: AssemblyCompany("DRAVENEX Corporation SAS")]
[assembly: AssemblyProduct(Product.ServiceName)]
[assembly: AssemblyCopyright(Product.Copyright)]
[assembly: ComVisible(false)]
[assembly: System.Runtime.CompilerServices.InternalsVisibleTo("Program.Tests")]
[assembly: AssemblyVersion(Product.AssemblyVersion)]
[assembly: AssemblyFileVersion(Product.AssemblyFileVersion)]
[assembly: AssemblyInformationalVersion(Product.ProductVersion)]
[assembly: SpecialServiceInfo(Product.ServiceName, Product.MutexName, Product.SpecialClientName, Product.DefaultPrintEnginesCount)]
