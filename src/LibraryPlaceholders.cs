using System;
using System.Collections.Generic;
using System.Linq;

using PELTELOR.ElreVia.Core;
using PELTELOR.ElreVia.Core.LanguageModel;
using PELTELOR.ElreVia.Core.Objects;
using PELTELOR.ElreVia.Core.TargetSettings;
using PELTELOR.ElreVia.BaseLibraries;
using PELTELOR.ElreVia.Core.Components;
using PELTELOR.ElreVia.LibraryDependencyInspection;

namespace PELTELOR.ElreVia.BaseLibraries
{
    /// <summary>
    /// Second-level resolver that answers only for the placeholders listed in its own table.
    /// </summary>
    [TypeGuid("{ACE649AA-B89F-42BF-B7C1-732FF33B41B9}")]
    //Do not use [AlwaysCreate] here, this is only an AddOn!!! 
    internal class LibraryPlaceholders : ISecondLevelPlaceholderResolution2
    {
        /// <summary>
        /// Placeholder name to library resolution. Keys are case-sensitive; a placeholder not
        /// listed here resolves to null so another resolver can handle it.
        /// </summary>
        readonly Dictionary<string, IResolutionInfo> _dictResolutions = new Dictionary<string, IResolutionInfo>
        {
            { "MemoryBlockManager", new LibraryResolution("Memory Block Manager", "3.5.21.30", "ELREVIA", "MBM") },
            { "NetBaseSrv"         , new LibraryResolution("Net Base Services", "4.0.0.0", "ELREVIA", "NBS") },
            { "AsynchronousJobManager", new LibraryResolution("Asynchronous Job  Manager", "4.0.0.0", "ELREVIA", "AJM")},
            { "CBML", new LibraryResolution("Common Behaviour Model", "4.0.0.0", "ELREVIA", "CBML")},
            { "ElementCollections", new LibraryResolution("Element Collections", "4.0.0.0", "ELREVIA", "COL")},
            { "SegBufferMan", new LibraryResolution("Segmented Buffer Manager", "4.0.0.0", "ELREVIA", "SBM")},
            { "SharedDataUtilities", new LibraryResolution("SharedData Utilities for MultiCore", "4.0.0.0", "ELREVIA", "SHD") }
        };
        private List<IPlaceholderResolutionInfo> _placeholderResolutionInfos;

        /// <summary>
        /// Builds the list once from the table. The &amp;&amp; binds tighter than ||, so a non-null
        /// list is rebuilt only when it is empty and the table is not.
        /// </summary>
        private void FillPlaceholderResolutionInfos()
        {
            if (_placeholderResolutionInfos == null || !_placeholderResolutionInfos.Any() && _dictResolutions.Any())
            {
                _placeholderResolutionInfos = new List<IPlaceholderResolutionInfo>();
                foreach (var kvp in _dictResolutions)
                {
                    _placeholderResolutionInfos.Add(new PlaceholderResolutionInfo(kvp.Key, kvp.Value));
                }
            }
        }

        /*!
            @brief Resolves placeholder
            @param tarset  active target settings
            @param stPlaceholderName  placeholder
            @param stDefaultLibrary library overriding the default namespace (null for none)
            @param stDefaultNamespace default namespace if library does not resolve to a namespace (i.e. EventHandling, TimeHandling or PLCHandler)
            @return resolved library
        */
        public string ResolvePlaceholder(ITargetSettings tarset, Guid typeGuidFirstLevelResolver, string stPlaceholderName, string stDefaultLibrary, out string stDefaultNamespace, out string stResolutionInfo)
        {
            IResolutionInfo resolutionInfo;
            stDefaultNamespace = null;
            stResolutionInfo = null;
            // Null or empty names skip the lookup, since TryGetValue throws on a null key.
            if (!String.IsNullOrEmpty(stPlaceholderName) && _dictResolutions.TryGetValue(stPlaceholderName, out resolutionInfo))
            {
                // Resolutions of other types, or a null namespace, give an empty string rather
                // than null.
                stDefaultNamespace = (resolutionInfo as LibraryResolution)?.DefaultNamespace ?? string.Empty;
                // The reported text includes this add-on assembly's version.
                stResolutionInfo = String.Format(Properties.Resources.LibResolutionByAddOn, this.GetType().Assembly.GetName().Version);
                FillPlaceholderResolutionInfos();
                // Registration happens on every successful resolution. The lambda captures the
                // placeholder and resolution, so each created property records exactly this
                // mapping.
                APEnvironment.LibCollector.RegisterPlaceholderProvider(new LibCollectorPlaceholderResolutionInfo(typeof(BaseLibrariesProperty), () => new BaseLibrariesProperty(stPlaceholderName, resolutionInfo.ToString()), _placeholderResolutionInfos));
                // The resolved library string comes from the resolution's ToString and matches the
                // value stored in the property.
                return resolutionInfo.ToString();
            }

            return null;
        }
        //
        //former interface without the stResolutionInfo parameter. 
        //
        /// <summary>
        /// Resolves placeholder
        /// </summary>
        /// <param name="tarset">active target settings</param>
        /// <param name="stPlaceholderName">placeholder</param>
        /// <param name="stDefaultLibrary">library overriding the default namespace (null for none)</param>
        /// <param name="stDefaultNamespace">default namespace if library does not resolve to a namespace (i.e. EventHandling, TimeHandling or PLCHandler)</param>
        /// <returns>resolved library</returns>
        public string ResolvePlaceholder(ITargetSettings tarset, Guid typeGuidFirstLevelResolver, string stPlaceholderName, string stDefaultLibrary, out string stDefaultNamespace)
        {
            // Older interface shape; the resolution info is computed and then discarded.
            string stResolutionInfo;
            return this.ResolvePlaceholder(tarset, typeGuidFirstLevelResolver, stPlaceholderName, stDefaultLibrary, out stDefaultNamespace, out stResolutionInfo);
        }
    }
}
