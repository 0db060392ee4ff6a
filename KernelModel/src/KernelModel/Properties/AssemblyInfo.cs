using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Dravenex;
using MSBuild.Sdk.Attributes;

// Read by Dravenex.AssemblyMetadata and Dravenex.ServiceMetadata.
[assembly: AssemblyTitle("KernelModel")]
[assembly: AssemblyDescription("Kernel of the label print service")]
[assembly: AssemblyCompany("DRAVENEX Corporation SAS")]
[assembly: AssemblyProduct(Product.ServiceName)]
[assembly: AssemblyCopyright(Product.Copyright)]
[assembly: ComVisible(false)]
[assembly: AssemblyVersion(Product.AssemblyVersion)]
[assembly: AssemblyFileVersion(Product.AssemblyFileVersion)]
[assembly: AssemblyInformationalVersion(Product.ProductVersion)]
[assembly: Version(Product.AssemblyVersion)]
[assembly: LicenseInfo(21, "21.0.1", Product.ProductVersion)]
[assembly: ServiceConfig(Product.ServiceName, Product.MutexName, Product.SpecialClientName, Product.DefaultPrintEnginesCount)]
// The service reads ServiceMetadata.ClientName (its own client, the Manager's auto-start).
[assembly: InternalsVisibleTo("WcfKernelService")]
