/*
 * Checks the add-on's placeholder resolver through both of its overloads, including names it does
 * not list, and checks what it registers with the dependency inspection collector and how the
 * property it creates adds and removes mappings.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using PELTELOR.ElreVia.LibraryDependencyInspection;
using Xunit;

namespace PELTELOR.ElreVia.BaseLibraries.Tests
{
    /// <summary>
    /// Calls the resolver as the host does; registrations reach the stand-in collector through the
    /// add-on's own APEnvironment.
    /// </summary>
    public class LibraryPlaceholdersTests
    {
        /// <summary>
        /// xUnit creates a new instance of the test class for each test, so each test gets its own
        /// resolver.
        /// </summary>
        readonly LibraryPlaceholders _resolver = new LibraryPlaceholders();

        [Fact]
        public void ResolvesListedPlaceholderWithResolutionInfo()
        {
            string stNamespace, stInfo;
            // The six-argument overload also fills resolution info, which must contain the add-on
            // assembly's version.
            Assert.Equal("Memory Block Manager, 3.5.21.30 (ELREVIA)", _resolver.ResolvePlaceholder(null, Guid.Empty, "MemoryBlockManager", null, out stNamespace, out stInfo));
            Assert.Equal("MBM", stNamespace);
            Assert.Contains(typeof(LibraryPlaceholders).Assembly.GetName().Version.ToString(), stInfo);
        }

        [Fact]
        public void FormerFormResolvesTheSame()
        {
            string stNamespace;
            // The five-argument overload from the older interface gives the library and namespace
            // without resolution info.
            Assert.Equal("Common Behaviour Model, 4.0.0.0 (ELREVIA)", _resolver.ResolvePlaceholder(null, Guid.Empty, "CBML", null, out stNamespace));
            Assert.Equal("CBML", stNamespace);
        }

        [Theory]
        [InlineData("Unknown")]
        [InlineData("cbml")]
        [InlineData("")]
        [InlineData(null)]
        public void LeavesUnlistedNamesToOtherResolvers(string stPlaceholderName)
        {
            string stNamespace, stInfo;
            // An unlisted name leaves both out parameters null as well as the result.
            Assert.Null(_resolver.ResolvePlaceholder(null, Guid.Empty, stPlaceholderName, null, out stNamespace, out stInfo));
            Assert.Null(stNamespace);
            Assert.Null(stInfo);
        }

        [Fact]
        public void RegistersEachResolutionWithDependencyInspection()
        {
            string stNamespace;
            // Two resolutions are made so that the count below shows the registration is not
            // appended to on each call.
            _resolver.ResolvePlaceholder(null, Guid.Empty, "NetBaseSrv", null, out stNamespace);
            string stLibrary = _resolver.ResolvePlaceholder(null, Guid.Empty, "SegBufferMan", null, out stNamespace);

            var info = ((LibManCollector)APEnvironment.LibCollector).Registrations[typeof(BaseLibrariesProperty)];
            Assert.Equal(typeof(BaseLibrariesProperty), info.AttributeType);
            // Built once: a second resolution does not list the placeholders twice.
            Assert.Equal(7, info.PlaceholderResolutionInfos.Count());
            Assert.Contains(info.PlaceholderResolutionInfos, p => p.Placeholder == "SharedDataUtilities");
            // A property from the registered creator maps the placeholder to the same library
            // string that the resolver returned.
            Assert.Equal(stLibrary, info.PropertyCreator().PlaceholderResolution["SegBufferMan"]);
        }

        [Fact]
        public void PropertyKeepsChosenMappings()
        {
            // The constructor starts the property with one mapping.
            var property = new BaseLibrariesProperty("CBML", "library A");
            Assert.Equal("library A", property.PlaceholderResolution["CBML"]);
            property.SetNewResolution("SegBufferMan", "library B");
            // Adding a placeholder that is already mapped throws rather than overwriting the
            // mapping.
            Assert.Throws<ArgumentException>(() => property.SetNewResolution("CBML", "library C"));
            property.RemoveResolution("CBML");
            // Removing a placeholder that has no mapping does nothing.
            property.RemoveResolution("Unknown");
            Assert.Equal(new Dictionary<string, string> { { "SegBufferMan", "library B" } }, property.PlaceholderResolution);
        }
    }
}
