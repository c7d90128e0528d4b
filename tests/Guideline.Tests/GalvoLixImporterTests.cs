/*
 * Tests the GalvoLix XML importer and its Utils helpers. Each import takes an XML path and
 * "Bauteil". The tests check the guideline built in memory: classifications, properties, the
 * property set and Revit mappings. The first test also checks the shared parameter text file
 * written beside the XML. The second builds its XML inline to show how same-named groups are
 * merged, and the third calls Utils directly without importing.
 */
using System.IO;
using System.Linq;
using CodeCave.Revit.Toolkit;
using Guideline.GalvoLix.Importer;
using Guideline.Importer;
using Guideline.Model.Enums;
using Guideline.Model.Model;
using Xunit;

namespace Guideline.Tests
{
    public class GalvoLixImporterTests
    {
        [Fact]
        public void ImportGuidelineBuildsClassificationsPropertiesMappingsAndTheSharedParameterFile()
        {
            var xml = TestData.CopyToTempFolder("galvolix.xml");

            var guideline = new GalvoLixImporter().ImportGuideline(xml, "Bauteil");

            var wall = guideline.Domain.Classifications.Single(c => c.Name == "Wall");
            var curtain = guideline.Domain.Classifications.Single(c => c.Name == "Curtain wall");
            Assert.Equal((Status.Active, Status.Inactive), (wall.Status, curtain.Status));
            // The parent and child links are checked in both directions by reference, so each side
            // must hold the same Classification instance.
            Assert.Same(wall, curtain.Parent.Item);
            Assert.Same(curtain, wall.Children.Single().Item);

            var height = Assert.IsType<PropertySimple>(guideline.Domain.Properties.Single(p => p.Name == "Height"));
            var layers = Assert.IsType<PropertySimple>(guideline.Domain.Properties.Single(p => p.Name == "Layers"));
            var fire = Assert.IsType<PropertyEnum>(guideline.Domain.Properties.Single(p => p.Name == "Fire rating"));
            Assert.Equal((StorageType.Real, StorageType.Integer, StorageType.String), (height.StorageType, layers.StorageType, fire.StorageType));
            Assert.Equal(Status.Inactive, layers.Status);
            Assert.Equal(new[] { "F30", "F90" }, fire.Enums.Single().Values.Keys.OrderBy(k => k));

            Assert.Equal(new[] { "Height", "Layers" }, wall.ClassificationProperties.Select(cp => cp.Name));
            Assert.Equal(new[] { "Height", "Fire rating" }, curtain.ClassificationProperties.Select(cp => cp.Name));
            // Fire rating is the curtain wall's last classification property, and its assignment
            // points at the single enum item instead of a copy.
            Assert.Same(fire.Enums.Single(), ((IPropertyEnumAssignment)curtain.ClassificationProperties.Last().PropertyAssignment).SelectedEnum);
            var generic = guideline.Domain.PropertySets.Single();
            Assert.Equal("Generic", generic.Name);
            Assert.All(wall.ClassificationProperties.Concat(curtain.ClassificationProperties), cp => Assert.Same(generic, cp.PropertySet));

            // Mapping order is not fixed by the test, so names are sorted first; each name reads
            // application, category, parameter name, classification name.
            Assert.Equal(new[] { "Revit,OST_GenericModel,Bauteil,Curtain wall", "Revit,OST_GenericModel,Bauteil,Wall" }, guideline.Mappings.Select(m => m.GetName()).OrderBy(n => n));
            var wallMapping = guideline.Mappings.Single(m => m.ClassificationMap.TargetClassification == wall);
            Assert.Equal(new[] { "Height:NUMBER", "Layers:INTEGER" }, wallMapping.ParameterMappings.Select(pm => pm.SourceParameter + ":" + pm.SourceParameterValueType));
            Assert.All(wallMapping.ParameterMappings, pm => Assert.Equal((UsageType.Instance, ParameterMappingDirection.DBToModel, ParameterLocation.Project), (pm.UsageType, pm.Direction, pm.LocationParameter)));
            Assert.Equal("TEXT", guideline.Mappings.Single(m => m.ClassificationMap.TargetClassification == curtain).ParameterMappings.Last().SourceParameterValueType);

            var parameters = File.ReadAllLines(Path.ChangeExtension(xml, "txt")).Where(l => l.StartsWith("PARAM\t")).Select(l => l.Split('\t')).ToList();
            // Split on tabs, field 2 is the name and field 3 the type; Height appears once
            // although two classifications use it.
            Assert.Equal(new[] { "Height:NUMBER", "Layers:INTEGER", "Fire rating:TEXT" }, parameters.Select(p => p[2] + ":" + p[3]));
            // Field 1 is the GUID, which equals StringToGUID("p-height"), so it is derived from a
            // string rather than freshly generated.
            Assert.Equal(Utils.StringToGUID("p-height").ToString(), parameters[0][1]);
        }

        [Fact]
        public void ClassificationsOfTheSameNameShareOneMappingWithAnyClassificationParameter()
        {
            var xml = Path.Combine(Directory.CreateTempSubdirectory().FullName, "same-name.xml");
            // Both groups carry the name "Wall" under different GUIDs, so the importer yields two
            // classifications with equal names.
            string Group(string guid) => $"<propertyGroup><guid>{guid}</guid><status>active</status><namesInLanguage><name>Wall</name><language>en-GB</language></namesInLanguage></propertyGroup>";
            // Each property's name equals its GUID and it is an integer that points at one group.
            string Property(string guid, string group) => $"<property><guid>{guid}</guid><status>active</status><namesInLanguage><name>{guid}</name><language>en-GB</language></namesInLanguage>"
                + $"<definitionsInLanguage><definition>d</definition><language>en-GB</language></definitionsInLanguage><groupOfProperties>{group}</groupOfProperties><dataType>integer</dataType></property>";
            File.WriteAllText(xml, "<Container>" + Group("g1") + Group("g2") + Property("p1", "g1") + Property("p2", "g2") + "</Container>");

            var guideline = new GalvoLixImporter().ImportGuideline(xml, "Bauteil");

            // The two same-named classifications produce one mapping, not two.
            var mapping = Assert.Single(guideline.Mappings);
            Assert.Equal("Revit,OST_GenericModel,Bauteil,Wall", mapping.GetName());
            // That mapping holds the parameters of both classifications in file order.
            Assert.Equal(new[] { "p1", "p2" }, mapping.ParameterMappings.Select(pm => pm.SourceParameter));
        }

        [Fact]
        public void UtilsGivesStableGuidsAndFallsBackToTextWithoutAMapping()
        {
            Assert.Equal(Utils.StringToGUID("p-1"), Utils.StringToGUID("p-1"));
            Assert.NotEqual(Utils.StringToGUID("p-1"), Utils.StringToGUID("p-2"));

            // An empty guideline has no mappings, so no value type can be found for any property.
            var guideline = new Model.Model.Guideline();
            var unmapped = new PropertySimple { Name = "Unmapped", StorageType = StorageType.Integer };
            // The property is an Integer, which the import maps to INTEGER, but without a mapping
            // the fallback is Text.
            Assert.Equal(ParameterType.Text, Utils.GetValueTypeFromMappings(unmapped, guideline));
        }
    }
}
