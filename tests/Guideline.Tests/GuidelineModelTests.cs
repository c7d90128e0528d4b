/*
 * Tests the guideline object model and its JSON reader and writer. CreateGuideline builds a small
 * guideline: a Wall and Curtain wall pair, a simple, an enum and a CSV-backed super-enum property,
 * one property set and a Revit mapping. One test writes this to a file and reads it back, checking
 * that shared objects come back as the same instances and that the super-enum tree is rebuilt from
 * the CSV. The other tests check that unknown $type names are refused, how mapping lookups order
 * exact and wildcard matches, and that a child with a repeated identifier is skipped.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Guideline.Model.Enums;
using Guideline.Model.Model;
using GuidelineModelIO;
using Newtonsoft.Json;
using Xunit;

namespace Guideline.Tests
{
    public class GuidelineModelTests
    {
        /// <summary>
        /// The two classifications are returned with the guideline so tests can add to them. The
        /// CSV path is only stored here, so tests that never load the super-enum can pass a file
        /// that does not exist.
        /// </summary>
        private static (Model.Model.Guideline guideline, Classification parent, Classification child) CreateGuideline(string csvPath)
        {
            var guideline = new Model.Model.Guideline { Name = "Sample" };
            var parent = new Classification { Name = "Wall", Identifier = "wall" };
            var child = new Classification { Name = "Curtain wall", Identifier = "curtain" };
            // Each direction of the parent-child link is set by its own call, so both are needed
            // for Parent and Children to agree.
            parent.AddSubClassification(child);
            child.AddParentClassification(parent);

            // Min is held as a string, and MinIsInclusive says whether "0" itself is allowed.
            var height = new PropertySimple { Name = "Height", StorageType = StorageType.Real, Min = "0", MinIsInclusive = true };
            var fire = new PropertyEnum { Name = "Fire rating" };
            fire.Enums.Add(new PropertyEnumItem { Name = "Wall - Fire rating", Values = { { "F30", "F30" }, { "F90", "F90" } } });
            var pset = new PropertySet { Name = "Pset_Wall" };

            var item = new ComplexDataItem { Name = "Doors", Path = csvPath };
            guideline.ComplexData.Items.Add(item);
            var door = new PropertySuperEnum { Name = "Door type", Item = item, Level = 1 };

            guideline.Domain.Classifications.Add(parent);
            guideline.Domain.Classifications.Add(child);
            guideline.Domain.Properties.Add(height);
            guideline.Domain.Properties.Add(fire);
            guideline.Domain.Properties.Add(door);
            guideline.Domain.PropertySets.Add(pset);

            var heightOnWall = new ClassificationProperty { PropertySet = pset, IsRequired = true, PropertyAssignment = new PropertySimpleAssignment { Property = height, Max = "10" } };
            parent.ClassificationProperties.Add(heightOnWall);
            // SelectedEnum references the item already in fire.Enums, so after reading it must
            // resolve to that same item.
            parent.ClassificationProperties.Add(new ClassificationProperty { PropertySet = pset, PropertyAssignment = new PropertyEnumAssignment { Property = fire, SelectedEnum = fire.Enums[0] } });
            child.ClassificationProperties.Add(new ClassificationProperty { PropertySet = pset, PropertyAssignment = new PropertySuperEnumAssignment { Property = door } });

            var mapping = new Mapping
            {
                SourceApplication = SourceSystems.Revit,
                ClassificationMap = new ClassificationMapping { SourceClassificationName = "OST_Walls", SourceClassificationParameterName = "Modell", SourceClassificationParameterValue = "Wall", TargetClassification = parent }
            };
            mapping.ParameterMappings.Add(new ParameterMapping { SourceParameter = "Wall height", TargetParameter = heightOnWall, SourceParameterValueType = "NUMBER" });
            guideline.Mappings.Add(mapping);

            return (guideline, parent, child);
        }

        [Fact]
        public void WriteThenReadKeepsTheGuidelineWithSharedObjectsAndTheSuperEnumTree()
        {
            var folder = Directory.CreateTempSubdirectory().FullName;
            var csv = Path.Combine(folder, "doors.csv");
            // The first line is a header, and each leading semicolon adds one level of depth: one
            // for top-level entries, two for their children.
            File.WriteAllLines(csv, new[] { "Door types", ";Doors", ";;Wooden door", ";;Steel door", ";Windows", ";;Skylight" });
            var file = Path.Combine(folder, "guideline.json");
            var io = new GuidelineReaderWriter();

            io.GuidelineWrite(CreateGuideline(csv).guideline, file);
            var read = io.GuidelineRead(file);

            Assert.Equal("Sample", read.Name);
            var wall = read.Domain.Classifications.Single(c => c.Name == "Wall");
            var curtain = read.Domain.Classifications.Single(c => c.Name == "Curtain wall");
            // Reading restores the classification links as references to the same objects, not as
            // separate copies.
            Assert.Same(wall, curtain.Parent.Item);
            Assert.Same(curtain, wall.Children.Single().Item);

            var height = Assert.IsType<PropertySimple>(read.Domain.Properties.Single(p => p.Name == "Height"));
            Assert.Equal(StorageType.Real, height.StorageType);
            Assert.Equal("0", height.Min);
            var fire = Assert.IsType<PropertyEnum>(read.Domain.Properties.Single(p => p.Name == "Fire rating"));
            Assert.Equal(new[] { "F30", "F90" }, fire.Enums.Single().Values.Keys.OrderBy(k => k));
            // The property set of a classification property is the one in Domain.PropertySets, not
            // a duplicate.
            Assert.Same(read.Domain.PropertySets.Single(), wall.ClassificationProperties.First().PropertySet);

            var heightOnWall = wall.ClassificationProperties.Single(cp => cp.Name == "Height");
            Assert.True(heightOnWall.IsRequired);
            Assert.Same(height, heightOnWall.PropertyAssignment.Property);
            Assert.Equal("10", ((IPropertySimpleAssignment)heightOnWall.PropertyAssignment).Max);
            var fireOnWall = (IPropertyEnumAssignment)wall.ClassificationProperties.Single(cp => cp.Name == "Fire rating").PropertyAssignment;
            Assert.Same(fire.Enums.Single(), fireOnWall.SelectedEnum);

            var mapping = read.Mappings.Single();
            Assert.Equal("Revit,OST_Walls,Modell,Wall", mapping.GetName());
            Assert.Same(wall, mapping.ClassificationMap.TargetClassification);
            // The parameter mapping's target resolves to the same ClassificationProperty found
            // under the wall.
            Assert.Same(heightOnWall, mapping.ParameterMappings.Single().TargetParameter);
            // GetSourceParameter finds the mapping through the domain property that the target's
            // assignment references.
            Assert.Equal("Wall height", mapping.GetSourceParameter(height));

            var doorAssignment = (IPropertySuperEnumAssignment)curtain.ClassificationProperties.Single().PropertyAssignment;
            // GetEnumValuesForChilds returns the entries directly under the named one; "" gives
            // the top level, and an unknown name gives an empty result.
            Assert.Equal(new[] { "Wooden door", "Steel door" }, doorAssignment.GetEnumValuesForChilds("Doors"));
            Assert.Equal(new[] { "Doors", "Windows" }, doorAssignment.GetEnumValuesForChilds(""));
            Assert.Empty(doorAssignment.GetEnumValuesForChilds("Roofs"));

            // A line two levels deeper than the one before it is kept as that line's child.
            File.WriteAllLines(csv, new[] { "Door types", ";Doors", ";;;Sliding door", ";;Wooden door", ";Windows" });
            // The JSON file is unchanged, so a different result shows the CSV is read again on
            // each GuidelineRead. The read runs in a task with a ten-second wait, so a read that
            // never returns fails the test instead of hanging it.
            var deeper = System.Threading.Tasks.Task.Run(() => io.GuidelineRead(file));
            Assert.True(deeper.Wait(System.TimeSpan.FromSeconds(10)));
            doorAssignment = (IPropertySuperEnumAssignment)deeper.Result.Domain.Classifications.Single(c => c.Name == "Curtain wall").ClassificationProperties.Single().PropertyAssignment;
            Assert.Equal(new[] { "Sliding door", "Wooden door" }, doorAssignment.GetEnumValuesForChilds("Doors"));
        }

        [Fact]
        public void GetGuidelineFromStringRefusesTypesOutsideTheModel()
        {
            var io = new GuidelineReaderWriter();
            var folder = Path.Combine(Path.GetTempPath(), "guideline-refused-" + System.Guid.NewGuid());
            // Domain is given a $type naming a framework type rather than a model type.
            var json = "{\"Name\":\"x\",\"Domain\":{\"$type\":\"System.IO.DirectoryInfo, System.Private.CoreLib\",\"OriginalPath\":" + JsonConvert.ToString(folder) + "}}";
            // The refused type sits inside a generic type argument, so refusal must also cover
            // nested type names.
            var nested = "{\"Mappings\":{\"$type\":\"System.Collections.Generic.List`1[[System.IO.FileInfo, System.Private.CoreLib]], System.Private.CoreLib\",\"$values\":[]}}";

            Assert.Throws<JsonSerializationException>(() => io.GetGuidelineFromString(json));
            Assert.Throws<JsonSerializationException>(() => io.GetGuidelineFromString(nested));
            Assert.False(Directory.Exists(folder));
            // A normal guideline still round-trips through the string form, so model types
            // themselves are accepted.
            Assert.NotNull(io.GetGuidelineFromString(io.GetGuidelineAsString(CreateGuideline("missing.csv").guideline)));
        }

        /// <summary>
        /// Builds a Revit mapping with no target classification, from its category, parameter name
        /// and value.
        /// </summary>
        private static Mapping NewMapping(string category, string parameter, string value)
        {
            return new Mapping
            {
                SourceApplication = SourceSystems.Revit,
                ClassificationMap = new ClassificationMapping { SourceClassificationName = category, SourceClassificationParameterName = parameter, SourceClassificationParameterValue = value }
            };
        }

        [Fact]
        public void MappingLookupsFindExactThenWildcardMatchesOnce()
        {
            var (guideline, parent, _) = CreateGuideline("missing.csv");
            var exact = NewMapping("OST_Walls", "Modell", "Wall");
            var anyCategory = NewMapping("*", "Modell", "Wall");
            var anyCategoryNoParameter = NewMapping("*", "", "");
            var other = NewMapping("OST_Doors", "Modell", "Wall");
            var dynamo = NewMapping("OST_Walls", "Modell", "Wall");
            dynamo.SourceApplication = SourceSystems.Dynamo;
            // Removes the mapping made by CreateGuideline, so only the five below take part in the
            // lookups.
            guideline.Mappings.Clear();
            // These are added in a different order from the expected results, so the assertions
            // check ranking rather than insertion order.
            foreach (var m in new[] { anyCategoryNoParameter, anyCategory, other, exact, dynamo })
                guideline.Mappings.Add(m);

            // The exact match comes first, then the "*" category, then "*" with empty parameter
            // and value. The OST_Doors and Dynamo mappings do not match.
            Assert.Equal(new IMapping[] { exact, anyCategory, anyCategoryNoParameter }, guideline.GetMappingsForExternalClassificationString("Revit,OST_Walls,Modell,Wall"));
            // With only application and category given, just the mapping with empty parameter and
            // value still matches.
            Assert.Equal(new IMapping[] { anyCategoryNoParameter }, guideline.GetMappingsForExternalClassificationString("Revit,OST_Roofs"));
            // Here the last part is the classification identifier "wall", which yields the same
            // result as the name "Wall".
            Assert.Equal(new IMapping[] { exact, anyCategory, anyCategoryNoParameter }, guideline.GetMappingsForExternalClassificationStringByIdentifier("Revit,OST_Walls,Modell,wall"));
            // An unknown identifier returns nothing at all, not even the mapping that matches any
            // category.
            Assert.Empty(guideline.GetMappingsForExternalClassificationStringByIdentifier("Revit,OST_Walls,Modell,unknown"));
            // The results follow the order of the source-system list, Dynamo before Revit, and
            // this lookup returns none of the "*" mappings.
            Assert.Equal(new IMapping[] { dynamo, exact }, guideline.GetMappingsForExternalClassification(new List<SourceSystems> { SourceSystems.Dynamo, SourceSystems.Revit }, "OST_Walls"));

            var heightOnWall = parent.ClassificationProperties.First();
            exact.ParameterMappings.Add(new ParameterMapping { SourceParameter = "Wall height", TargetParameter = heightOnWall });
            // Only mappings with a parameter mapping to this property are returned.
            Assert.Equal(new IMapping[] { exact }, guideline.GetMappingsForProperty(heightOnWall.PropertyAssignment.Property));
            Assert.Equal("Wall height", exact.GetSourceParameter(heightOnWall.PropertyAssignment.Property));
            // A mapping without a parameter for the property gives an empty string, not null.
            Assert.Equal("", anyCategory.GetSourceParameter(heightOnWall.PropertyAssignment.Property));
        }

        [Fact]
        public void AddSubClassificationSkipsAChildWithTheSameIdentifier()
        {
            var parent = new Classification { Identifier = "p" };
            parent.AddSubClassification(new Classification { Identifier = "c", Name = "first" });
            // This second child has the same identifier "c" as the first, so only the first one is
            // kept.
            parent.AddSubClassification(new Classification { Identifier = "c", Name = "second" });
            parent.AddSubClassification(new Classification { Identifier = "d" });

            // The child "d" is kept, and its unset Name reads back as an empty string.
            Assert.Equal(new[] { "first", "" }, parent.Children.Select(r => r.Item.Name));
        }
    }
}
