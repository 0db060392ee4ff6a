namespace Dravenex
{
    /// <summary>
    /// Version texts of the About dialog, and the mark that a demo licence puts in the product
    /// name (the one App.ProductName replaces: a hidden string).
    /// </summary>
    internal static class API
    {
        public static readonly string SplitAPCliString = EncryptedStrings.Get(11443);
        public const string SentinelSSProdVersion = Product.ProductVersion;
        public const string ProductServicesVersion = " (" + Product.AssemblyFileVersion + ")";
    }
}
