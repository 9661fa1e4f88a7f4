/*
 * Keeps a map from placeholder names to resolution text as a storable object that library
 * dependency inspection can read and edit. The parameterless constructor serves deserialization,
 * which fills the dictionary field. The internal constructor starts the map with one entry.
 */
using System.Collections.Generic;

using PELTELOR.ElreVia.Core;
using PELTELOR.ElreVia.Core.LanguageModel;
using PELTELOR.ElreVia.Core.Objects;
using PELTELOR.ElreVia.Core.TargetSettings;
using PELTELOR.ElreVia.BaseLibraries;
using PELTELOR.ElreVia.Core.Components;
using PELTELOR.ElreVia.LibraryDependencyInspection;

namespace PELTELOR.ElreVia.BaseLibraries
{
    [TypeGuid("{61A44170-DA69-49A8-99A4-C61280B4559C}")]
    [StorageVersion("4.0.0.0")]
    public class BaseLibrariesProperty : GenericObject2, ILibraryDependencyInspectionProperty
    {
        /// <summary>
        /// Persisted under the name PlaceholderResolution. It stays null after the parameterless
        /// constructor until deserialization fills it.
        /// </summary>
        [DefaultSerialization("PlaceholderResolution"), StorageVersion("4.0.0.0"), DefaultDuplication(DuplicationMethod.ByVerbatimClone)]
        private Dictionary<string, string> _dictPlaceholderResolution;

        /*! 
        @brief Constructor used by XmlSerialization
        */
        public BaseLibrariesProperty()
        {

        }

        internal BaseLibrariesProperty(string stPlaceholderName, string stInfo)
        {
            _dictPlaceholderResolution = new Dictionary<string, string>();
            _dictPlaceholderResolution.Add(stPlaceholderName,stInfo);
        }

        #region ILibraryDependencyInspectionProperty Members

        public IDictionary<string, string> PlaceholderResolution
        {
            get
            {
                return _dictPlaceholderResolution;
            }
        }

        public void SetNewResolution(string stPlaceholderName, string stInfo)
        {
            // Add throws if the name is already present, so replacing a resolution needs
            // RemoveResolution first.
            _dictPlaceholderResolution.Add(stPlaceholderName, stInfo);
        }

        public void RemoveResolution(string stPlaceholderName)
        {
            // Removing an unknown name does nothing.
            if (_dictPlaceholderResolution.ContainsKey(stPlaceholderName))
            {
                _dictPlaceholderResolution.Remove(stPlaceholderName);
            }
        }
        #endregion
    }
}
