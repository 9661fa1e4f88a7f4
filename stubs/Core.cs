// Stand-in for the host IDE's core types that the add-on uses: only their called members.
using System;

namespace PELTELOR.ElreVia.Core
{
    public interface IEngine
    {
    }
}

namespace PELTELOR.ElreVia.Core.Components
{
    /// <summary>
    /// Names the GUID of a component type.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class TypeGuidAttribute : Attribute
    {
        public TypeGuidAttribute(string stGuid)
        {
            this.TypeGuid = new Guid(stGuid);
        }

        public Guid TypeGuid { get; private set; }
    }
}

namespace PELTELOR.ElreVia.Core.TargetSettings
{
    public interface ITargetSettings
    {
    }
}

namespace PELTELOR.ElreVia.Core.LanguageModel
{
    public interface ISecondLevelPlaceholderResolution
    {
        string ResolvePlaceholder(TargetSettings.ITargetSettings tarset, Guid typeGuidFirstLevelResolver, string stPlaceholderName, string stDefaultLibrary, out string stDefaultNamespace);
    }

    public interface ISecondLevelPlaceholderResolution2 : ISecondLevelPlaceholderResolution
    {
        string ResolvePlaceholder(TargetSettings.ITargetSettings tarset, Guid typeGuidFirstLevelResolver, string stPlaceholderName, string stDefaultLibrary, out string stDefaultNamespace, out string stResolutionInfo);
    }
}

namespace PELTELOR.ElreVia.Core.Objects
{
    public interface IObjectManager
    {
    }

    public interface IObjectManager13 : IObjectManager
    {
    }

    /// <summary>
    /// Base of stored objects; the host's storage and duplication are not rebuilt here.
    /// </summary>
    public class GenericObject2
    {
    }

    public class StorageVersionAttribute : Attribute
    {
        public StorageVersionAttribute(string stVersion)
        {
            this.Version = stVersion;
        }

        public string Version { get; private set; }
    }

    public class DefaultSerializationAttribute : Attribute
    {
        public DefaultSerializationAttribute(string stName)
        {
            this.Name = stName;
        }

        public string Name { get; private set; }
    }

    public enum DuplicationMethod
    {
        ByVerbatimClone
    }

    public class DefaultDuplicationAttribute : Attribute
    {
        public DefaultDuplicationAttribute(DuplicationMethod method)
        {
            this.Method = method;
        }

        public DuplicationMethod Method { get; private set; }
    }
}
