/*
 * End-to-end tests of BssdImporterApi against a local BsddStandInServer fed from a domain JSON
 * file. They cover the built domain, classification tree, properties, assignments, property sets,
 * mappings, progress messages and shared-parameter file. They also cover repeat imports, failures
 * on an unknown domain or status, and the Generic fallback property set.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using BsddServer;
using Guideline.bSDD;
using Guideline.bSDD.Importer;
using Guideline.Model.Model;
using Xunit;

namespace Guideline.Tests
{
    public class BsddImporterTests
    {
        private const string Domain = "https://identifier.buildingsmart.org/uri/sample/walls/1.0";

        /// <summary>
        /// Each call starts its own server on a free port and points BaseUrl at it; the import is
        /// awaited inside the using block, so the server is disposed only after it finishes.
        /// </summary>
        private static async Task<(IGuideline guideline, List<string> progress)> ImportAsync(string dataFile, string domain, string folder)
        {
            using (var server = new BsddStandInServer(dataFile))
            {
                var client = new BsddClient(new HttpClient()) { BaseUrl = server.Start() };
                var importer = new BssdImporterApi(client);
                var progress = new List<string>();
                importer.ProgressChanged += (sender, status) => progress.Add(status);
                // "Bauteil" is the classification parameter, which shows up as the third part of
                // each mapping name.
                return (await importer.ImportGuidelineFromWebAsync(domain, folder, "Bauteil"), progress);
            }
        }

        /// <summary>
        /// Writes a domain with one classification and one property whose status and propertySet
        /// the caller chooses; propertySet is inserted raw, so callers pass "\"S\"" for a string or
        /// "null" for JSON null.
        /// </summary>
        private static string WriteDomain(string status, string propertySet)
        {
            var file = Path.Combine(Directory.CreateTempSubdirectory().FullName, "domain.json");
            File.WriteAllText(file, $@"{{""namespaceUri"":""urn:d"",""name"":""D"",""version"":""1"",""status"":""{status}"",""classifications"":[
                {{""namespaceUri"":""urn:d/c"",""name"":""C"",""status"":""Active"",""classificationProperties"":[
                {{""name"":""P"",""propertyNamespaceUri"":""urn:d/p"",""propertySet"":{propertySet},""dataType"":""String"",""propertyStatus"":""Active""}}]}}]}}");
            return file;
        }

        [Fact]
        public async Task ImportGuidelineFromWebAsyncBuildsTheDomainThroughTheClient()
        {
            var folder = Directory.CreateTempSubdirectory().FullName;

            var (guideline, progress) = await ImportAsync(Path.Combine(AppContext.BaseDirectory, "domain.json"), Domain, folder);

            // The domain's Definition holds its namespace URI.
            Assert.Equal(("Walls", "1.0", Domain), (guideline.Domain.Name, guideline.Domain.Version, guideline.Domain.Definition));
            // Classifications come out sorted by name, matching the "Sorting classifications..."
            // progress step.
            Assert.Equal(new[] { "Curtain wall", "Partition", "Wall" }, guideline.Domain.Classifications.Select(c => c.Name));
            var curtain = guideline.Domain.Classifications.First();
            var wall = guideline.Domain.Classifications.Last();
            // Curtain wall has Wall as its parent, and the link is kept in both directions through
            // Parent.Item and Children.
            Assert.Same(wall, curtain.Parent.Item);
            Assert.Same(curtain, wall.Children.Single().Item);
            Assert.Equal(Model.Enums.Status.Inactive, guideline.Domain.Classifications.ElementAt(1).Status);

            Assert.Equal(new[] { "FireRating", "Glazed", "Height", "Layers" }, guideline.Domain.Properties.Select(p => p.Name));
            var fire = Assert.IsType<PropertyEnum>(guideline.Domain.Properties.First());
            // An enum property gets one enum item per classification that uses it, named
            // "<classification> - <property>"; Wall's item has no values.
            Assert.Equal(new[] { "Curtain wall - FireRating", "Wall - FireRating" }, fire.Enums.Select(e => e.Name));
            Assert.Equal(new[] { "EI 30", "EI 60" }, fire.Enums[0].Values.Values);
            Assert.Empty(fire.Enums[1].Values);
            var fireOnCurtain = (IPropertyEnumAssignment)curtain.ClassificationProperties.Single(cp => cp.Name == "FireRating").PropertyAssignment;
            var fireOnWall = (IPropertyEnumAssignment)wall.ClassificationProperties.Single(cp => cp.Name == "FireRating").PropertyAssignment;
            Assert.Equal((fire, fire.Enums[0], false), (fireOnCurtain.Property, fireOnCurtain.SelectedEnum, fireOnCurtain.FreeTextEnabled));
            // Here FreeTextEnabled is false on the item that has values and true on the empty one.
            Assert.Equal((fire, fire.Enums[1], true), (fireOnWall.Property, fireOnWall.SelectedEnum, fireOnWall.FreeTextEnabled));
            var heightOnWall = wall.ClassificationProperties.Single(cp => cp.Name == "Height");
            var range = (IPropertySimpleAssignment)heightOnWall.PropertyAssignment;
            // Height's range runs from 0 inclusive to 100 exclusive, with the bounds kept as
            // strings.
            Assert.Equal(("0", true, "100", false, true), (range.Min, range.MinIsInclusive, range.Max, range.MaxIsInclusive, heightOnWall.IsRequired));
            var glazedOnCurtain = curtain.ClassificationProperties.Single(cp => cp.Name == "Glazed");
            Assert.Equal((true, "Pset_CurtainWallCommon", "Pset_WallCommon"), (glazedOnCurtain.IsReadonly, glazedOnCurtain.PropertySet.Name, heightOnWall.PropertySet.Name));

            Assert.Equal(new[] { "Pset_CurtainWallCommon", "Pset_WallCommon" }, guideline.Domain.PropertySets.Select(s => s.Name));
            // Mappings are created before the sorting steps, so their order, with Wall first,
            // differs from the sorted classifications.
            Assert.Equal(new[] { "Dynamo,OST_GenericModel,Bauteil,Wall", "Dynamo,OST_GenericModel,Bauteil,Curtain wall", "Dynamo,OST_GenericModel,Bauteil,Partition" },
                guideline.Mappings.Select(m => m.GetName()));
            Assert.Equal(new[] { "Height:NUMBER", "FireRating:TEXT" }, guideline.Mappings.First().ParameterMappings.Select(pm => pm.SourceParameter + ":" + pm.SourceParameterValueType));

            // The exact message sequence: downloads are counted as "i/n", and the three sorting
            // steps come last, after the shared-parameter file is written.
            Assert.Equal(new[]
            {
                "Starting processing $" + Domain, "Bsdd domain information Walls-1.0 downloaded",
                "1/3 Classifications downloaded", "2/3 Classifications downloaded", "3/3 Classifications downloaded",
                "Domain processed", "Classifications processed", "Properties processed", "PropertySets processed", "Mappings created",
                "SharedParameters created", "Sorting classifications...", "Sorting properties...", "Sorting property sets..."
            }, progress);

            // The file name is built from the domain name and version; each PARAM row is split on
            // tabs, and fields 2 and 3 (name and data type) are taken and sorted for a stable
            // comparison.
            var parameters = File.ReadAllLines(Path.Combine(folder, "bsdd-Walls-1.0-sharedparameters.txt"))
                .Where(l => l.StartsWith("PARAM\t")).Select(l => l.Split('\t')).Select(p => p[2] + ":" + p[3]).OrderBy(p => p);
            Assert.Equal(new[] { "FireRating:TEXT", "Glazed:YESNO", "Height:NUMBER", "Layers:INTEGER" }, parameters);
        }

        [Fact]
        public async Task OneImporterWithoutAProgressHandlerImportsEachTimeAnew()
        {
            var folder = Directory.CreateTempSubdirectory().FullName;
            using (var server = new BsddStandInServer(Path.Combine(AppContext.BaseDirectory, "domain.json")))
            {
                var importer = new BssdImporterApi(new BsddClient(new HttpClient()) { BaseUrl = server.Start() });

                // Two imports through one importer with no ProgressChanged handler must each build
                // a fresh guideline with full counts, and the second must leave the first
                // unchanged.
                var first = await importer.ImportGuidelineFromWebAsync(Domain, folder, "Bauteil");
                var second = await importer.ImportGuidelineFromWebAsync(Domain, folder, "Bauteil");

                Assert.NotSame(first, second);
                Assert.Equal((3, 4, 3), (second.Domain.Classifications.Count, second.Domain.Properties.Count, second.Mappings.Count));
                Assert.Equal(3, first.Domain.Classifications.Count);
            }
        }

        [Fact]
        public async Task AnUnknownDomainOrAnUnknownStatusStopsTheImport()
        {
            var folder = Directory.CreateTempSubdirectory().FullName;

            // An unknown namespace URI gets a 404 from the server, which surfaces as
            // HttpRequestException from the client; a domain status of "Retired" is rejected with
            // ArgumentException.
            await Assert.ThrowsAsync<HttpRequestException>(() => ImportAsync(Path.Combine(AppContext.BaseDirectory, "domain.json"), "urn:unknown", folder));
            await Assert.ThrowsAsync<ArgumentException>(() => ImportAsync(WriteDomain("Retired", "\"S\""), "urn:d", folder));
        }

        [Fact]
        public async Task PropertiesWithoutASetGetTheGenericSet()
        {
            var (guideline, _) = await ImportAsync(WriteDomain("Active", "null"), "urn:d", Directory.CreateTempSubdirectory().FullName);

            // A property whose propertySet is null ends up in a single set named "Generic".
            var generic = guideline.Domain.PropertySets.Single();
            Assert.Equal("Generic", generic.Name);
            Assert.Same(generic, guideline.Domain.Classifications.Single().ClassificationProperties.Single().PropertySet);
        }
    }
}
