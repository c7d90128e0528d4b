/*
 * Turns a GalvoLix XML file into a guideline model. The XML is read into a Container, and
 * classifications are built from its property groups before properties are built, because
 * properties are attached to classifications by looking up the group GUID among the
 * classifications already created. After that, a property set is assigned to each classification
 * property, one Revit mapping per classification is built, and shared parameters are created. The
 * classification parameter given to ImportGuideline is kept in an instance field and read while
 * the mappings are built.
 */
using System;
using System.Linq;

using Guideline.GalvoLix.IO;
using Guideline.Model.Enums;
using Guideline.Model.Model;

namespace Guideline.GalvoLix.Importer
{
    /// <summary>
    /// Importer for file-based GalvoLix data; the same instance reuses its _classificationParameter
    /// field across calls, and each ImportGuideline call overwrites it.
    /// </summary>
    public class GalvoLixImporter: Guideline.Importer.IImporter
    {
        public GalvoLixImporter()
        {
        }

        #region public methods
        public IGuideline ImportGuideline(string filename, string classificationParameter)
        {
            // Must be stored before conversion starts, because CreateMappings and
            // GetNameForAvailabilityItem read the field rather than taking it as an argument.
            _classificationParameter = classificationParameter;
            return ConvertFromGalvoLixXml(filename);
        }

        public System.Threading.Tasks.Task<Model.Model.IGuideline> ImportGuidelineFromWebAsync(string uri, string folderPath, string classificationParameter)
        {
            // Only local files are supported; any caller of this method gets a
            // NotImplementedException.
            throw new NotImplementedException("Web import is not supported for galvolix.");
        }
        #endregion

        #region private methods

        /// <summary>
        /// converts xml to guideline object
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        private IGuideline ConvertFromGalvoLixXml(string filename)
        {
            IGuideline mymodel = new Model.Model.Guideline();

            var input = new GalvoLixReader();
            Container galvoLixModel = input.LoadFromXML(filename);

            // Classifications must exist first: AssignToClassification finds them by ID, and a
            // property whose groups are not yet created would be added to the domain but attached
            // to no classification.
            CreateClassifications(mymodel, galvoLixModel);
            CreateProperties(mymodel, galvoLixModel);
            // Runs after all classification properties exist so that each one created above gets a
            // property set.
            AssignPSet(mymodel);
            CreateMappings(mymodel);
            // groupName is the fixed parameter group passed along with the source file name.
            Guideline.Importer.Utils.CreateSharedParameters(mymodel, filename, groupName);

            return mymodel;
        }

        /// <summary>
        /// assigns PropertySet for every classification property that has none
        /// </summary>
        /// <param name="mymodel"></param>
        private void AssignPSet(IGuideline mymodel)
        {
            // When the domain has no property sets, a "Generic" set with a fresh GUID is created;
            // otherwise the first existing set is used as the fallback for every property that
            // lacks one.
            if (mymodel.Domain.PropertySets.Count == 0)
            {
                mymodel.Domain.PropertySets.Add(new PropertySet() { Name="Generic", ID=Guid.NewGuid().ToString()});
            }
            foreach (var classification in mymodel.Domain.Classifications)
            {
                foreach (var property in classification.ClassificationProperties)
                {
                    if (property.PropertySet == null)
                    {
                        property.PropertySet = mymodel.Domain.PropertySets.FirstOrDefault();
                    }
                }
            }

        }

        /// <summary>
        /// create Mappings to classifications
        /// </summary>
        /// <param name="mymodel"></param>
        private void CreateMappings(IGuideline mymodel)
        {
            foreach (var classification in mymodel.Domain.Classifications)
            {
                // For a classification named "Wall" with the default parameter, the lookup key is
                // "Revit,OST_GenericModel,Modell,Wall".
                var mappingName = GetNameForAvailabilityItem(classification);
                var mapping = mymodel.Mappings.FirstOrDefault(x => x.GetName() == mappingName);

                // A new mapping is created only when no mapping's GetName matches; otherwise the
                // existing one is reused and the parameter mappings below are appended to it.
                if (mapping == null)
                {
                    mapping = new Mapping()
                    {
                        SourceApplication = SourceSystems.Revit,
                        ClassificationMap = new ClassificationMapping()
                        {
                            SourceClassificationName = classificationBuildIn,
                            SourceClassificationParameterName = _classificationParameter,
                            SourceClassificationParameterValue = classification.Name,
                            TargetClassification = classification
                        }
                    };
                    mymodel.Mappings.Add(mapping);
                }

                foreach (var classificationProperty in classification.ClassificationProperties)
                {
                    // Each classification property becomes an instance parameter read from the
                    // database into the model, named after the property, with its type chosen by
                    // GetValueType.
                    mapping.ParameterMappings.Add(new ParameterMapping()
                    {
                        SourceParameter = classificationProperty.Name,
                        TargetParameter = classificationProperty,
                        SourceParameterValueType = GetValueType(classificationProperty),
                        UsageType = UsageType.Instance,
                        Direction = ParameterMappingDirection.DBToModel,
                        LocationParameter = ParameterLocation.Project
                    });
                }
            }
        }

        private string GetValueType(IClassificationProperty classificationProperty)
        {
            // TEXT is the fallback, so any Description not listed below, including null, yields
            // TEXT.
            var valueType = "TEXT";

            // Maps data type words to Revit value types: "integer" gives INTEGER, "boolean" gives
            // YESNO, and "real" or "float" gives NUMBER.
            switch (classificationProperty.Description)
            {
                case "character":
                case "enumerated":
                    valueType = "TEXT";
                    break;
                case "integer":
                    valueType = "INTEGER";
                    break;
                case "boolean":
                    valueType = "YESNO";
                    break;
                case "real":
                case "float":
                    valueType = "NUMBER";
                    break;
            }
            return valueType;
        }
        
        private string GetNameForAvailabilityItem(IClassification classification)
        {
            // Joins the source system, category, classification parameter and classification name
            // with commas, so only the classification name differs between classifications in one
            // import.
            return nameof(SourceSystems.Revit) + "," + classificationBuildIn + "," + _classificationParameter + "," + classification.Name;
        }

        /// <summary>
        /// Converts Container Properties to Properties obkect of guideline
        /// </summary>
        /// <param name="mymodel"></param>
        /// <param name="galvoLixModel"></param>
        private static void CreateProperties(IGuideline mymodel, Container galvoLixModel)
        {
            // Each property definition becomes one domain property, named from its first language
            // entry only; the guid serves as both ID and Identifier.
            foreach (var propDef in galvoLixModel.property)
            {
                // Only the exact string "enumerated" produces an enum property; every other data
                // type becomes a simple property.
                if (propDef.dataType == "enumerated")
                {
                    // Enum properties are always stored as strings, whatever their values look
                    // like.
                    var property = new PropertyEnum
                    {
                        Name = propDef.namesInLanguage.First().name,
                        Definition = propDef.definitionsInLanguage.First().definition,
                        StorageType = StorageType.String,
                        ID = propDef.guid,
                        Identifier = propDef.guid,
                        Status = GetStatus(propDef.status)
                    };

                    // All possible values go into a single enum item named after the property,
                    // keyed by the value itself, so a value listed twice (e.g. in two languages
                    // with the same text) is stored once.
                    var enumItem = new PropertyEnumItem() { Name = property.Name };
                    foreach (
                        ContainerPropertyListOfPossibleValuesInLanguage posenum in propDef.listOfPossibleValuesInLanguage)
                    {
                        enumItem.Values[posenum.possibleValue] = posenum.possibleValue;
                    }

                    // The property therefore has exactly one enum item, which
                    // AssignToClassification later selects.
                    property.Enums.Add(enumItem);

                    mymodel.Domain.Properties.Add(property);

                    AssignToClassification(mymodel, propDef, property);
                }
                else
                {
                    // The raw dataType is kept in Description, and GetStorageType maps it to a
                    // storage type.
                    var property = new PropertySimple
                    {
                        Name = propDef.namesInLanguage.First().name,
                        Definition = propDef.definitionsInLanguage.First()?.definition,
                        Description = propDef.dataType,
                        StorageType = GetStorageType(propDef),
                        ID = propDef.guid,
                        Identifier = propDef.guid,
                        Status = GetStatus(propDef.status)
                    };

                    mymodel.Domain.Properties.Add(property);

                    AssignToClassification(mymodel, propDef, property);
                }
            }
        }

        /// <summary>
        /// create classifications from property groups
        /// </summary>
        /// <param name="mymodel"></param>
        /// <param name="galvoLixModel"></param>
        private static void CreateClassifications(IGuideline mymodel, Container galvoLixModel)
        {
            // The ?. does not prevent a throw: a null container makes the foreach enumerate null.
            // The second loop below dereferences galvoLixModel without any check.
            foreach (var propertyGroup in galvoLixModel?.propertyGroup)
            {
                // Status is Active only for status.active; any other value becomes Inactive.
                var classification = new Classification()
                {
                    Name = propertyGroup.namesInLanguage.First().name,
                    ID = propertyGroup.guid,
                    Identifier = propertyGroup.guid,
                    Status = (propertyGroup.status == status.active) ? Status.Active : Status.Inactive
                };
                
                mymodel.Domain.Classifications.Add(classification);
            }

            // create parent child relationships
            foreach (var propertyGroup in galvoLixModel.propertyGroup)
            {
                if (!string.IsNullOrEmpty(propertyGroup.parentGroupOfProperties))
                {
                    // First throws InvalidOperationException when parentGroupOfProperties names a
                    // GUID that matches no property group, so an unknown parent stops the whole
                    // import.
                    var child = mymodel.Domain.Classifications.First(x => x.ID == propertyGroup.guid);
                    var parent = mymodel.Domain.Classifications.First(x => x.ID == propertyGroup.parentGroupOfProperties);

                    // The link is recorded on both sides: the child gets its parent and the parent
                    // gains the child in Children.
                    child.Parent = new ClassificationRelation() {Item = parent};
                    parent.Children.Add(new ClassificationRelation() {Item = child});
                }
            }
        }

        private static StorageType GetStorageType(ContainerProperty propDef)
        {
            // Only "integer", "character", "real" and "boolean" are recognised; for example
            // "float" falls to Unknown here even though GetValueType maps it to NUMBER.
            switch (propDef.dataType)
            {
                case "integer":
                    return StorageType.Integer;
                case "character":
                    return StorageType.String;
                case "real":
                    return StorageType.Real;
                case "boolean":
                    return StorageType.Boolean;
                default:
                    return StorageType.Unknown;
            }
        }

        private static void AssignToClassification(IGuideline mymodel, ContainerProperty propDef, IProperty property)
        {
            // groupOfProperties holds the GUIDs of the groups the property belongs to; a GUID that
            // matches no classification is skipped silently.
            foreach (var propertyGroup in propDef.groupOfProperties)
            {
                var classification = mymodel.Domain.Classifications.FirstOrDefault(x => x.ID == propertyGroup);
                if (classification != null)
                {
                    // Each matching classification gets its own ClassificationProperty wrapper,
                    // but all wrappers reference the same property object.
                    if (property is IPropertySimple)
                    {
                        classification.ClassificationProperties.Add(new ClassificationProperty()
                        {
                            PropertyAssignment = new PropertySimpleAssignment()
                            {
                                Property = property, 
                            }
                        }); 
                    }
                    else if (property is IPropertyEnum enProperty)
                    {
                        classification.ClassificationProperties.Add(new ClassificationProperty()
                        {
                            PropertyAssignment = new PropertyEnumAssignment()
                            {
                                Property = property,
                                SelectedEnum = enProperty.Enums.First()
                            }
                        });
                    }
                }
            }
        }
        
        private static Status GetStatus(status mystatus)
        {
            // Uses the same rule as the classification status: only status.active maps to Active.
            return mystatus == status.active ? Status.Active : Status.Inactive;
        }
        #endregion

        #region private fields

        private const string groupName = "BIM Deutschland"; // Parameter GruppenName
        /// <summary>
        /// Default used until ImportGuideline supplies a value.
        /// </summary>
        private const string classificationParameter = "Modell";
        private string _classificationParameter = classificationParameter; // Model in .NET API -> classificationParameter also called Modell
        private const string classificationBuildIn = "OST_GenericModel"; // ObjectClass in .NET API -> category also called ObjectClass
        #endregion
    }
}
