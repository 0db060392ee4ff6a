/*
 * Holds five default path strings as a mutable value type; being a struct, it is copied on
 * assignment.
 */
namespace SyvaTor.Structures
{
    public struct OptionsModel
    {
        public string DefaultDocumentPath { get; set; }
        public string DefaultImagePath { get; set; }
        public string DefaultUserSettingsPath { get; set; }
        public string DefaultSharedVarPath { get; set; }
        public string DefaultSpecificFormulasPath { get; set; }
    }
}
