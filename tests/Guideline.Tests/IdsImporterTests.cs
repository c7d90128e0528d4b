/*
 * Imports the sample IDS file with "Bauteil" and checks the guideline that results: name, version
 * and description, one classification per specification, and the properties, property sets, Dynamo
 * mappings and the shared parameter file written beside the input.
 */
using System.IO;
using System.Linq;
using Guideline.IDS.Importer;
using Guideline.Model.Enums;
using Guideline.Model.Model;
using Xunit;

namespace Guideline.Tests
{
    public class IdsImporterTests
    {
        [Fact]
        public void ImportGuidelineBuildsSpecificationsPropertiesMappingsAndTheSharedParameterFile()
        {
            var file = TestData.CopyToTempFolder("sample.ids");

            var guideline = new IdsImporter().ImportGuideline(file, "Bauteil");

            Assert.Equal(("Fire safety", "1.2", "Fire ratings of walls and doors"), (guideline.Name, guideline.Version, guideline.Description));
            Assert.Equal(new[] { "Walls", "Doors" }, guideline.Domain.Classifications.Select(c => c.Name));
            var walls = guideline.Domain.Classifications.First();
            var doors = guideline.Domain.Classifications.Last();
            Assert.Equal(("W1", "All walls"), (walls.Identifier, walls.Definition));

            // FireRating is used by both Walls and Doors yet appears once, so properties are
            // merged by name across specifications.
            Assert.Equal(new[] { "FireRating", "Height", "LoadBearing" }, guideline.Domain.Properties.Select(p => p.Name));
            var fire = Assert.IsType<PropertyEnum>(guideline.Domain.Properties.First());
            Assert.Equal(StorageType.String, fire.StorageType);
            Assert.Equal(StorageType.Real, Assert.IsType<PropertySimple>(guideline.Domain.Properties.ElementAt(1)).StorageType);
            Assert.Equal(StorageType.Boolean, guideline.Domain.Properties.Last().StorageType);
            // Each specification adds its own enum item, named after the specification and the
            // property.
            Assert.Equal(new[] { "Walls - FireRating", "Doors - FireRating" }, fire.Enums.Select(e => e.Name));
            Assert.Equal(new[] { "EI30", "EI60" }, fire.Enums[0].Values.Keys);
            Assert.Equal(new[] { "T30" }, fire.Enums[1].Values.Values);
            // Each classification's assignment points at its own enum item within the shared
            // property.
            Assert.Same(fire.Enums[0], ((IPropertyEnumAssignment)walls.ClassificationProperties.First().PropertyAssignment).SelectedEnum);
            Assert.Same(fire.Enums[1], ((IPropertyEnumAssignment)doors.ClassificationProperties.Single().PropertyAssignment).SelectedEnum);

            Assert.Equal(new[] { "Pset_Common", "Pset_Structural" }, guideline.Domain.PropertySets.Select(s => s.Name));
            // Entries in Pset_Common are required here, while LoadBearing in Pset_Structural is
            // not.
            Assert.Equal(new[] { "FireRating:Pset_Common:True", "Height:Pset_Common:True", "LoadBearing:Pset_Structural:False" },
                walls.ClassificationProperties.Select(cp => $"{cp.Name}:{cp.PropertySet.Name}:{cp.IsRequired}"));
            Assert.Same(guideline.Domain.PropertySets.First(), doors.ClassificationProperties.Single().PropertySet);

            // Mappings use Dynamo as the source application, not Revit as in the GalvoLix import.
            Assert.Equal(new[] { "Dynamo,OST_GenericModel,Bauteil,Walls", "Dynamo,OST_GenericModel,Bauteil,Doors" }, guideline.Mappings.Select(m => m.GetName()));
            // Boolean maps to YESNO, next to TEXT for the String enum and NUMBER for Real.
            Assert.Equal(new[] { "FireRating:TEXT", "Height:NUMBER", "LoadBearing:YESNO" },
                guideline.Mappings.First().ParameterMappings.Select(pm => pm.SourceParameter + ":" + pm.SourceParameterValueType));

            var parameters = File.ReadAllLines(Path.ChangeExtension(file, "txt")).Where(l => l.StartsWith("PARAM\t")).Select(l => l.Split('\t'));
            // Each property is written once, in the same order as Domain.Properties.
            Assert.Equal(new[] { "FireRating:TEXT", "Height:NUMBER", "LoadBearing:YESNO" }, parameters.Select(p => p[2] + ":" + p[3]));
        }
    }
}
