/*
 * Tests of BimqImporter on the bimq.xml test file: the property sets, properties, classifications
 * and mappings it builds, null for a missing or non-BIMQ file, and how
 * PropertyDefinitionAvailability decides project parameters, classifications and categories.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Guideline.Bimq;
using Guideline.Bimq.Importer;
using Guideline.Model.Enums;
using Guideline.Model.Model;
using Xunit;

namespace Guideline.Tests
{
    public class BimqImporterTests
    {
        [Fact]
        public void ImportGuidelineBuildsPropertySetsPropertiesClassificationsAndMappings()
        {
            var file = TestData.CopyToTempFolder("bimq.xml");
            var guideline = new BimqImporter().ImportGuideline(file, "");

            Assert.Equal(new[] { "Pset_Common", "Pset_Door" }, guideline.Domain.PropertySets.Select(s => s.Name));
            Assert.Equal(new[] { "Modell", "Door" }, guideline.Domain.Classifications.Select(c => c.Name));

            var loadBearing = Assert.IsType<PropertySimple>(guideline.Domain.Properties.Single(p => p.Name == "Load bearing"));
            var width = Assert.IsType<PropertySimple>(guideline.Domain.Properties.Single(p => p.Name == "Width"));
            // Assert.IsType returns the cast object, so each line both checks the property kind,
            // simple or enum, and gives typed access below.
            var fire = Assert.IsType<PropertyEnum>(guideline.Domain.Properties.Single(p => p.Name == "Fire rating"));
            Assert.Equal((StorageType.Boolean, "Carries loads"), (loadBearing.StorageType, loadBearing.Description));
            Assert.Equal((StorageType.Real, "mm", "600", "1200"), (width.StorageType, width.UnitAbbreviation, width.Min, width.Max));
            var enumItem = fire.Enums.Single();
            // Enum item names join the property name and the classification name with an
            // underscore.
            Assert.Equal("Fire rating_Door", enumItem.Name);
            // Keys and values can differ ("EI30" against "EI 30"); the second pair checks that a
            // non-ASCII value with an ampersand comes through unchanged as both key and value.
            Assert.Equal(new Dictionary<string, string> { { "EI30", "EI 30" }, { "Tür & Tor", "Tür & Tor" } }, enumItem.Values);

            var door = guideline.Domain.Classifications.Single(c => c.Name == "Door");
            Assert.Equal(new[] { "Load bearing", "Width", "Fire rating" }, door.ClassificationProperties.Select(cp => cp.Name));
            var loadOnDoor = door.ClassificationProperties.First();
            Assert.Equal((true, false, "false", "Pset_Common"), (loadOnDoor.IsRequired, loadOnDoor.IsReadonly, loadOnDoor.DefaultValue, loadOnDoor.PropertySet.Name));
            var widthAssignment = Assert.IsType<PropertySimpleAssignment>(door.ClassificationProperties.ElementAt(1).PropertyAssignment);
            Assert.Equal(("600", "1200"), (widthAssignment.Min, widthAssignment.Max));
            var fireOnDoor = door.ClassificationProperties.Last();
            Assert.True(fireOnDoor.IsReadonly);
            // Assert.Same checks identity: the assignment points to the very item in the
            // property's Enums list, not to a copy.
            Assert.Same(enumItem, Assert.IsType<PropertyEnumAssignment>(fireOnDoor.PropertyAssignment).SelectedEnum);

            // GetName joins four parts with commas, such as BIMQ, OST_Walls, Modell and Wall; the
            // door mapping leaves the last two empty.
            Assert.Equal(new[] { "BIMQ,OST_Walls,Modell,Wall", "BIMQ,OST_Doors,," }, guideline.Mappings.Select(m => m.GetName()));
            var wallMapping = guideline.Mappings.First();
            Assert.Equal(("Modell", "Wall"), (wallMapping.ClassificationMap.SourceClassificationParameterName, wallMapping.ClassificationMap.SourceClassificationParameterValue));
            // Describe gives source parameter, value type, usage type and IsBuiltIn, so
            // "LoadBearing:YESNO:Instance:False" is a Yes/No instance parameter that is not built
            // in.
            Assert.Equal("LoadBearing:YESNO:Instance:False", Describe(wallMapping.ParameterMappings.Single()));
            var doorMapping = guideline.Mappings.Last();
            Assert.Same(door, doorMapping.ClassificationMap.TargetClassification);
            // The same LoadBearing source is an instance parameter on walls but a type parameter
            // on doors; Width is the one built-in parameter here.
            Assert.Equal(new[] { "LoadBearing:YESNO:Type:False", "Width:REAL:Type:True", "FireRating:Text:Type:False" }, doorMapping.ParameterMappings.Select(Describe));
            Assert.Same(fireOnDoor, doorMapping.ParameterMappings.Last().TargetParameter);

            // A path relative to the current directory must give the same classifications as the
            // absolute one.
            var relative = new BimqImporter().ImportGuideline(Path.GetRelativePath(Directory.GetCurrentDirectory(), file), "");
            Assert.Equal(new[] { "Modell", "Door" }, relative.Domain.Classifications.Select(c => c.Name));
        }

        private static string Describe(IParameterMapping pm)
        {
            return $"{pm.SourceParameter}:{pm.SourceParameterValueType}:{pm.UsageType}:{pm.IsBuiltIn}";
        }

        [Fact]
        public void ImportGuidelineGivesNullForAMissingOrForeignFile()
        {
            var importer = new BimqImporter();

            // Both a nonexistent file and a file of another format, here GalvoLix XML, give null
            // instead of throwing.
            Assert.Null(importer.ImportGuideline(Path.Combine(Path.GetTempPath(), "no-such-bimq-file.xml"), ""));
            Assert.Null(importer.ImportGuideline(TestData.CopyToTempFolder("galvolix.xml"), ""));
        }

        /// <summary>
        /// Builds one availability rule for a category, optionally tied to a classification
        /// parameter name and value.
        /// </summary>
        private static AvailabilityItem Item(string category, string pname = null, string pvalue = null)
        {
            return new AvailabilityItem { CategoryId = new CategoryId { Text = category, Pname = pname, Pvalue = pvalue } };
        }

        [Fact]
        public void AvailabilityRulesTellProjectParametersClassificationsAndCategories()
        {
            var availability = new PropertyDefinitionAvailability();
            availability.AvailabilityItems.Add(Item("OST_Walls", "Modell", "Wall"));
            availability.AvailabilityItems.Add(Item("OST_Doors", "Modell", "Door"));
            availability.AvailabilityItems.Add(Item("OST_Doors"));

            // An empty category counts as a project parameter; OST_Doors does because one of its
            // rules has no classification, OST_Walls does not because its only rule names one, and
            // an unlisted category does not.
            Assert.True(availability.IsProjectParam(""));
            Assert.True(availability.IsProjectParam("OST_Doors"));
            Assert.False(availability.IsProjectParam("OST_Walls"));
            Assert.False(availability.IsProjectParam("OST_Roofs"));

            Assert.True(availability.IsRightClassification("Modell", "Wall"));
            Assert.False(availability.IsRightClassification("Modell", "Roof"));
            Assert.True(availability.IsRightClassification(null, null));

            var definition = new PropertyDefinition { Availability = availability };
            Assert.True(definition.SupportsCategory("OST_Walls"));
            Assert.False(definition.SupportsCategory("OST_Roofs"));
            // Adding a "*" rule makes any category supported, including ones with no rule of their
            // own.
            availability.AvailabilityItems.Add(Item("*"));
            Assert.True(definition.SupportsCategory("OST_Roofs"));
        }
    }
}
