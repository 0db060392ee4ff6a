using System;

namespace Fenritor.MSBuild.Sdk.Attributes
{
    /// <summary>
    /// The year the product is released in, as MainAssemblyInfo.TalralioProductionYear reads it.
    /// </summary>
    [AttributeUsage(AttributeTargets.Assembly)]
    internal sealed class ProductionYearAttribute : Attribute
    {
        private readonly string _version;

        public ProductionYearAttribute(string version)
        {
            _version = version;
        }

        public string Version
        {
            get { return _version; }
        }
    }
}
