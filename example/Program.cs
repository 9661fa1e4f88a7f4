// Does the host's part: creates the add-on's resolver as the host's component model would, resolves
// the placeholders named on the command line, then shows what the dependency inspection got.
using System;
using System.Linq;

using PELTELOR.ElreVia.BaseLibraries;
using PELTELOR.ElreVia.Core.Components;
using PELTELOR.ElreVia.Core.ComponentModel;
using PELTELOR.ElreVia.Core.LanguageModel;
using PELTELOR.ElreVia.LibraryDependencyInspection;

// Finds the resolver class by reflection as the one type in the add-on's assembly that carries a
// TypeGuid attribute and implements the second-level resolution interface; Single throws if there
// are none or several.
Type resolverType = typeof(BaseLibrariesProperty).Assembly.GetTypes().Single(t => t.IsDefined(typeof(TypeGuidAttribute), false) && typeof(ISecondLevelPlaceholderResolution2).IsAssignableFrom(t));
// Passing true lets Activator call a non-public parameterless constructor.
var resolver = (ISecondLevelPlaceholderResolution2)Activator.CreateInstance(resolverType, true);
foreach (string stPlaceholder in args)
{
    // Passes no target settings, an empty first-level resolver GUID and no default library; a null
    // result means this add-on does not list the name.
    string stLibrary = resolver.ResolvePlaceholder(null, Guid.Empty, stPlaceholder, null, out string stNamespace, out string stInfo);
    Console.WriteLine(stLibrary == null ? $"{stPlaceholder}: not resolved by this add-on" : $"{stPlaceholder}: {stLibrary}, namespace {stNamespace}. {stInfo}");
}

var host = new Host();
// Sets Host's property to a provider of the component model's shared instance for the collector
// interface, so the cast below gets the same LibManCollector on every read.
ComponentModel.Singleton.InjectDependencies(host, typeof(Host));
// Registrations is keyed by property type, so each type prints once, with only its latest
// registration.
foreach (var registration in ((LibManCollector)host.LibCollectorProvider.Value).Registrations.Values)
{
    Console.WriteLine($"{registration.AttributeType.Name} registered for: {String.Join(", ", registration.PlaceholderResolutionInfos.Select(p => p.Placeholder))}");
    // Calls the registration's PropertyCreator to show the mappings a newly created property
    // starts with.
    foreach (var mapping in registration.PropertyCreator().PlaceholderResolution)
    {
        Console.WriteLine($"  a new property maps {mapping.Key} to {mapping.Value}");
    }
}

class Host
{
    [InjectSingleInstance(Shared = true)]
    public ISharedSingleInstanceProvider<ILibManCollectorPropertiesProvider> LibCollectorProvider { get; set; }
}
