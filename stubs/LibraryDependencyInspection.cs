// Stand-in for the host IDE's library dependency inspection: the types that the add-on uses, and a
// collector that keeps what resolvers register.
using System;
using System.Collections.Generic;

namespace PELTELOR.ElreVia.LibraryDependencyInspection
{
    public interface IResolutionInfo
    {
    }

    /// <summary>
    /// A library, named as "Title, Version (Company)".
    /// </summary>
    public class LibraryResolution : IResolutionInfo
    {
        readonly string _stTitle;
        readonly string _stVersion;
        readonly string _stCompany;

        public LibraryResolution(string stTitle, string stVersion, string stCompany, string stDefaultNamespace)
        {
            _stTitle = stTitle;
            _stVersion = stVersion;
            _stCompany = stCompany;
            this.DefaultNamespace = stDefaultNamespace;
        }

        public string DefaultNamespace { get; private set; }

        public override string ToString()
        {
            return String.Format("{0}, {1} ({2})", _stTitle, _stVersion, _stCompany);
        }
    }

    public interface IPlaceholderResolutionInfo
    {
        string Placeholder { get; }

        IResolutionInfo ResolutionInfo { get; }
    }

    public interface ILibraryDependencyInspectionProperty
    {
        IDictionary<string, string> PlaceholderResolution { get; }

        void SetNewResolution(string stPlaceholderName, string stInfo);

        void RemoveResolution(string stPlaceholderName);
    }

    public interface ILibraryDependencyInspectionPlaceholderResolutionInfo
    {
        Type AttributeType { get; }

        Func<ILibraryDependencyInspectionProperty> PropertyCreator { get; }

        IEnumerable<IPlaceholderResolutionInfo> PlaceholderResolutionInfos { get; }
    }

    public interface ILibManCollectorPropertiesProvider
    {
        void RegisterPlaceholderProvider(ILibraryDependencyInspectionPlaceholderResolutionInfo info);
    }

    /// <summary>
    /// Keeps the latest registration for each property type.
    /// </summary>
    public class LibManCollector : ILibManCollectorPropertiesProvider
    {
        public IDictionary<Type, ILibraryDependencyInspectionPlaceholderResolutionInfo> Registrations { get; } = new Dictionary<Type, ILibraryDependencyInspectionPlaceholderResolutionInfo>();

        public void RegisterPlaceholderProvider(ILibraryDependencyInspectionPlaceholderResolutionInfo info)
        {
            lock (this.Registrations)
            {
                this.Registrations[info.AttributeType] = info;
            }
        }
    }
}
