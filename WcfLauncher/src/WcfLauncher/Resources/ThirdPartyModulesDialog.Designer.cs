namespace WcfLauncher.Resources
{
    /// <summary>
    ///   Strongly-typed access to ThirdPartyModulesDialog.resx: the tag and attribute names of the
    ///   third-party module files and the texts of their printout.
    /// </summary>
    internal class ThirdPartyModulesDialog {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    resourceMan = new global::System.Resources.ResourceManager("WcfLauncher.Resources.ThirdPartyModulesDialog", typeof(ThirdPartyModulesDialog).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static string Attibute_LicenseType {
            get {
                return ResourceManager.GetString("Attibute_LicenseType", resourceCulture);
            }
        }

        internal static string Attibute_Name {
            get {
                return ResourceManager.GetString("Attibute_Name", resourceCulture);
            }
        }

        internal static string Attibute_Site {
            get {
                return ResourceManager.GetString("Attibute_Site", resourceCulture);
            }
        }

        internal static string ModuleLicenseTextSupplement {
            get {
                return ResourceManager.GetString("ModuleLicenseTextSupplement", resourceCulture);
            }
        }

        internal static string ModuleNameTextSupplement {
            get {
                return ResourceManager.GetString("ModuleNameTextSupplement", resourceCulture);
            }
        }

        internal static string PrintDocName {
            get {
                return ResourceManager.GetString("PrintDocName", resourceCulture);
            }
        }

        internal static string Tag_ModuleNode {
            get {
                return ResourceManager.GetString("Tag_ModuleNode", resourceCulture);
            }
        }
    }
}
