/*
 * Turns a parsed bimq XML model into a new guideline in one pass over the groups and their
 * property definitions. Each group yields one property set. Each definition yields either an enum
 * property with a single enum item or a simple property with a unit and a range. For each
 * availability item of a definition, the classification and the mapping are looked up by name in
 * the guideline being built and created on first use, so later definitions that name the same
 * classification or mapping add to the existing one. Each availability item then adds one
 * classification property and one parameter mapping that targets it.
 */
using System.IO;
using System.Linq;
using Guideline.Bimq.IO;
using Guideline.Model.Enums;
using Guideline.Model.Model;

namespace Guideline.Bimq.Importer
{
    public partial class BimqImporter
    {
        /// <summary>
        /// Converts a bimq XML export to a guideline: each property definition group gives a
        /// property set, each property definition a property, and each availability item a
        /// classification property and a parameter mapping. Returns null when the file can't be
        /// read.
        /// </summary>
        private IGuideline ConvertFromBimqXml(string filename)
        {
            PropertyDefinitionGroups bimqModel;
            // Only FileLoadException becomes a null result here; any other exception from the
            // reader propagates to the caller.
            try
            {
                bimqModel = new BimQReader().LoadFromXML(filename);
            }
            catch (FileLoadException)
            {
                return null;
            }

            // A null model is also treated as unreadable and gives null, not an empty guideline.
            if (bimqModel == null)
            {
                return null;
            }

            IGuideline guideline = new Model.Model.Guideline();

            foreach (var group in bimqModel.PropertyDefinitionGroupList)
            {
                var propertySet = new PropertySet() { Name = group.PDGName.BIMQ };
                guideline.Domain.PropertySets.Add(propertySet);

                foreach (var propdef in group.PropertyDefinitions)
                {
                    // Read for every definition, enum or not, because its default value feeds each
                    // classification property below and its range feeds simple assignments.
                    var valueType = propdef.ValueDescriptor.SingleValueDescriptor.ValueType;
                    IProperty property;
                    // Stays null for simple properties; the availability loop uses that null to
                    // choose between a simple and an enum assignment.
                    PropertyEnumItem enumItem = null;

                    if (IsEnumValueType(propdef))
                    {
                        var propertyEnum = new PropertyEnum() { Name = propdef.PDName.BIMQ, Description = propdef.Description };
                        enumItem = new PropertyEnumItem() { Name = propertyEnum.Name + GetAddonNameForEnum(propdef) };
                        foreach (var entry in propdef.ValueDescriptor.EnumerationValueDescriptor.Values)
                        {
                            var value = entry.Value.Variant.Value;
                            // An entry with an empty or null key is stored under its own value, so
                            // a key "" with value "A" gives Values["A"] = "A".
                            enumItem.Values[string.IsNullOrEmpty(entry.Key) ? value : entry.Key] = value;
                        }

                        propertyEnum.Enums.Add(enumItem);
                        property = propertyEnum;
                    }
                    else
                    {
                        property = new PropertySimple()
                        {
                            Name = propdef.PDName.BIMQ,
                            Description = propdef.Description,
                            StorageType = GetStorageTypeForProperty(propdef),
                            UnitAbbreviation = valueType.Unit,
                            Min = valueType.MinValue,
                            Max = valueType.MaxValue
                        };
                    }

                    // There is no lookup by name here, so each definition adds its own property
                    // even when names repeat.
                    guideline.Domain.Properties.Add(property);

                    foreach (var item in propdef.Availability.AvailabilityItems)
                    {
                        var classificationName = item.GetClassificationName();
                        // Linear search; the first classification with an equal name is reused.
                        var classification = guideline.Domain.Classifications.FirstOrDefault(x => x.Name == classificationName);
                        if (classification == null)
                        {
                            classification = new Classification() { Name = classificationName };
                            guideline.Domain.Classifications.Add(classification);
                        }

                        // One classification property per availability item, all sharing the same
                        // property and, for enums, the same enum item.
                        var classificationProperty = new ClassificationProperty()
                        {
                            PropertySet = propertySet,
                            IsRequired = propdef.Required,
                            IsReadonly = propdef.Readonly,
                            DefaultValue = valueType.DefaultValue,
                            PropertyAssignment = enumItem == null
                                ? new PropertySimpleAssignment() { Property = property, Min = valueType.MinValue, Max = valueType.MaxValue }
                                : new PropertyEnumAssignment() { Property = property, SelectedEnum = enumItem }
                        };
                        classification.ClassificationProperties.Add(classificationProperty);

                        var mappingName = GetNameForAvailabilityItem(item);
                        // Reuse depends on GetNameForAvailabilityItem building the same string
                        // that Mapping.GetName returns for an existing mapping.
                        var mapping = guideline.Mappings.FirstOrDefault(x => x.GetName() == mappingName);
                        if (mapping == null)
                        {
                            // The target classification is set only when the mapping is created;
                            // later items that reuse this mapping keep the first classification.
                            mapping = new Mapping()
                            {
                                SourceApplication = SourceSystems.BIMQ,
                                ClassificationMap = new ClassificationMapping()
                                {
                                    SourceClassificationName = item.CategoryId.Text,
                                    SourceClassificationParameterName = item.CategoryId.Pname,
                                    SourceClassificationParameterValue = item.CategoryId.Pvalue,
                                    TargetClassification = classification
                                }
                            };
                            guideline.Mappings.Add(mapping);
                        }

                        // GetUsageType receives the mapping, which may already hold parameter
                        // mappings from earlier definitions.
                        mapping.ParameterMappings.Add(new ParameterMapping()
                        {
                            SourceParameter = propdef.PDName.Revit.Value,
                            TargetParameter = classificationProperty,
                            SourceParameterValueType = GetValueType(propdef),
                            IsBuiltIn = propdef.PDName.Revit.IsBuiltIn,
                            UsageType = GetUsageType(propdef, mapping)
                        });
                    }
                }
            }

            return guideline;
        }
    }
}
