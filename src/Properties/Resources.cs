using System.Resources;

namespace PELTELOR.ElreVia.BaseLibraries.Properties
{
    /// <summary>
    /// Strongly typed access to the strings of Resources.resx.
    /// </summary>
    internal class Resources
    {
        static readonly ResourceManager s_resourceManager = new ResourceManager("PELTELOR.ElreVia.BaseLibraries.Properties.Resources", typeof(Resources).Assembly);

        /// <summary>
        /// Says that the library was resolved by this add-on; {0} is the add-on's version.
        /// </summary>
        internal static string LibResolutionByAddOn
        {
            get { return s_resourceManager.GetString("LibResolutionByAddOn"); }
        }
    }
}
