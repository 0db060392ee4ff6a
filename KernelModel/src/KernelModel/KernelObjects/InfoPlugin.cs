using KernelModel.KernelObjects;
using KernelModel.PluginInterface;
using System;
using System.Collections.Generic;

namespace KernelModel.KernelObjects
{
    /// <summary>
    /// Holds descriptive data for a plugin. Names, versions and descriptions are kept per language,
    /// keyed by an integer language code.
    /// </summary>
    public class InfoPlugin
    {
        #region Public Properties
        /// <summary>
        /// Gets-sets the names of our <see cref="InfoPlugin"/> in every languages.
        /// The <see cref="Dictionary"/> Key = <see cref="LanguageCode"/> /the code of the language, value is the plugin name in Language
        /// </summary>
        public Dictionary<int, string> Names { get; set; }
        /// <summary>
        /// Gets-sets the category of our <see cref="InfoPlugin"/>
        /// </summary>
        public PurposeFlag Purpose { get; set; }
        /// <summary>
        /// Gets-sets the versions of our <see cref="InfoPlugin"/> in every languages.
        /// </summary>
        public Dictionary<int, string> Versions { get; set; }
        /// <summary>
        /// Gets-sets The descriptions of our <see cref="InfoPlugin"/> in every languages.
        /// </summary>
        public Dictionary<int, string> Descriptions { get; set; }
        /// <summary>
        /// Gets-sets the format of the <see cref="InfoPlugin"/>
        /// </summary>
        public int Format { get; set; }
        /// <summary>
        /// Gets-sets the module that own our <see cref="InfoPlugin"/>
        /// </summary>
        public string Module { get; set; }
        /// <summary>
        /// Gets-sets the filename our <see cref="InfoPlugin"/>
        /// </summary>
        public string FileName { get; set; }
        /// <summary>
        /// Gets-Sets the name of our <see cref="InfoPlugin"/> associated Assembly
        /// </summary>
        public string AssemblyName { get; set; }
        /// <summary>
        /// Gets-sets the <see cref="InfoPlugin"/> associated type.
        /// </summary>
        public string TypeName { get; set; }
        /// <summary>
        /// Gets-Sets the copyright of our <see cref="InfoPlugin"/>
        /// </summary>
        public string Copyright { get; set; }
        #endregion

        #region Methods
        /// <summary>
        /// Returns the name of our <see cref="InfoPlugin"/> in a particular language
        /// </summary>
        /// <param name="language">The unique language <see cref="LanguageCode"/> of the language</param>
        /// <returns><see cref="string"/> the our <see cref="InfoPlugin"/> language name</returns>
        public string Name(int language)
        {
            // Dictionary indexing throws KeyNotFoundException when the language code has no entry.
            // It throws NullReferenceException if Names was never assigned, because nothing here
            // creates the dictionaries.
            return Names[language];
        }
        /// <summary>
        /// Returns the description of our <see cref="InfoPlugin"/> in a particular language
        /// </summary>
        /// <param name="language">The unique language <see cref="LanguageCode"/> of the language</param>
        /// <returns><see cref="string"/> the our <see cref="InfoPlugin"/> language description</returns>
        public string Description(int language)
        {
            // Descriptions is looked up the same way as Names. A missing language code throws
            // rather than falling back to another language, so callers should load every language
            // they request.
            return Descriptions[language];
        }
        /// <summary>
        /// Returns the version of our <see cref="InfoPlugin"/> in a particular language
        /// </summary>
        /// <param name="language">The unique language <see cref="LanguageCode"/> of the language</param>
        /// <returns><see cref="string"/> the our <see cref="InfoPlugin"/> language version</returns>
        public string Version(int language)
        {
            // Versions are stored per language like names. A code present in Names may still be
            // missing here, because each dictionary is filled on its own and nothing keeps their
            // keys in step.
            return Versions[language];
        }
        #endregion
    }
}
