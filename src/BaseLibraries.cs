/*
 * Gives static access to shared engine services and defines simple holders for placeholder
 * resolution data. The first read of any APEnvironment property builds a single DependencyBag
 * through Lazy. The bag's constructor has the component model fill its provider properties, and
 * each accessor then returns that provider's Value. PlaceholderResolutionInfo pairs a placeholder
 * name with its resolution. LibCollectorPlaceholderResolutionInfo groups several such pairs with
 * an attribute type and a factory for the property object to create.
 */
using System;
using System.Collections.Generic;

using PELTELOR.ElreVia.Core;
using PELTELOR.ElreVia.Core.Components;
using PELTELOR.ElreVia.Core.LanguageModel;
using PELTELOR.ElreVia.Core.Objects;
using PELTELOR.ElreVia.Core.TargetSettings;

using PELTELOR.ElreVia.Core.ComponentModel;
using PELTELOR.ElreVia.BaseLibraries;
using PELTELOR.ElreVia.LibraryDependencyInspection;

namespace PELTELOR.ElreVia.BaseLibraries
{
    static class APEnvironment
    {
        public static PELTELOR.ElreVia.Core.Objects.IObjectManager ObjectMgr
        {
            get { return s_bag.Value.ObjectMgrProvider.Value; }
        }

        /// <summary>
        /// All three accessors share this field, so the injection in the DependencyBag constructor
        /// runs at most once. The default Lazy mode also makes concurrent first reads wait for that
        /// one construction.
        /// </summary>
        static Lazy<DependencyBag> s_bag = new Lazy<DependencyBag>(() => new DependencyBag());

        /// <summary>
        /// Gets the IEngine.
        /// </summary>
        public static PELTELOR.ElreVia.Core.IEngine Engine
        {
            get { return s_bag.Value.EngineProvider.Value; }
        }

        /// <summary>
        /// Gets the ILibManCollector.
        /// </summary>
        public static PELTELOR.ElreVia.LibraryDependencyInspection.ILibManCollectorPropertiesProvider LibCollector
        {
            get { return s_bag.Value.LibCollectorProvider.Value; }
        }
    }

    internal class DependencyBag : IDependencyInjectable
    {
        public DependencyBag()
		{
			// Injection fills the provider properties below through their private setters, so they
			// are usable only once the constructor has returned.
			PELTELOR.ElreVia.Core.ComponentModel.ComponentModel.Singleton.InjectDependencies(this, this.GetType());
        }

        /// <summary>
        /// Required by IDependencyInjectable; nothing needs to run after injection.
        /// </summary>
        public void InjectionComplete()
        {

        }

        /// <summary>
        /// The provider is typed as IObjectManager13, while APEnvironment.ObjectMgr hands its Value
        /// out as the wider IObjectManager.
        /// </summary>
        [InjectSingleInstanceAttribute(Shared = true)]
        public ISharedSingleInstanceProvider<IObjectManager13> ObjectMgrProvider { get; private set; }

        [InjectSingleInstanceAttribute(Shared = true)]
        public ISharedSingleInstanceProvider<IEngine> EngineProvider { get; private set; }

        [InjectSingleInstanceAttribute(Shared = true)]
        public ISharedSingleInstanceProvider<ILibManCollectorPropertiesProvider> LibCollectorProvider { get; private set; }
    }

    internal class PlaceholderResolutionInfo : IPlaceholderResolutionInfo
    {
        internal PlaceholderResolutionInfo(string stPlaceholder, IResolutionInfo resolutionInfo)
        {
            this.Placeholder = stPlaceholder;
            this.ResolutionInfo = resolutionInfo;
        }

        #region IPlaceholderResolutionInfo Members

        public string Placeholder { get; private set; }

        public IResolutionInfo ResolutionInfo { get; private set; }

        #endregion
    }

    internal class LibCollectorPlaceholderResolutionInfo : ILibraryDependencyInspectionPlaceholderResolutionInfo 
    {
        internal LibCollectorPlaceholderResolutionInfo(Type attributeType, Func<ILibraryDependencyInspectionProperty> propertyCreator, IEnumerable<IPlaceholderResolutionInfo> placeholderResolutionInfos)
        {
            this.AttributeType = attributeType;
            this.PropertyCreator = propertyCreator;
            // The sequence is kept as passed, so later changes to the underlying list are seen by
            // readers of PlaceholderResolutionInfos.
            this.PlaceholderResolutionInfos = placeholderResolutionInfos;
        }

        #region ILibraryDependencyInspectionPlaceholderResolutionInfo Members

        public Type AttributeType { get; private set; }

        public Func<ILibraryDependencyInspectionProperty> PropertyCreator { get; private set; }

        public IEnumerable<IPlaceholderResolutionInfo> PlaceholderResolutionInfos { get; private set; }

        #endregion
    }
}
