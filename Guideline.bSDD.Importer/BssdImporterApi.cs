/*
 * Builds a guideline model from a bSDD domain fetched with a BsddClient, reporting each stage
 * through the ProgressChanged event. ProcessGuidelineAsync downloads the domain and then each of
 * its classifications into the bsddClassifications dictionary. It then fills the domain,
 * classifications, properties and property sets, in that order, and each stage relies on the
 * entities created before it. Properties met in several classifications become one shared domain
 * property. A plain property is turned into an enum property once any classification gives it
 * allowed values. Mappings and a shared-parameter file are produced last, and the domain lists are
 * sorted by name before the guideline is returned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Guideline.bSDD;
using IClassification = Guideline.Model.Model.IClassification;
using IProperty = Guideline.Model.Model.IProperty;
using IPropertySet = Guideline.Model.Model.IPropertySet;
using StorageType = Guideline.Model.Enums.StorageType;
using Status = Guideline.Model.Enums.Status;
using System.Net.Http.Headers;
using System.IO;
using Guideline.Model.Model;
using Guideline.Importer;

namespace Guideline.bSDD.Importer
{
    /// <summary>
    /// Importer that keeps the guideline and downloaded classifications of the running import as
    /// instance state; both are reset at the start of each ProcessGuidelineAsync call.
    /// </summary>
    public class BssdImporterApi : IImporter
    {
        private readonly BsddClient _client;
        /// <summary>
        /// Handlers receive a short human-readable status text for each import step.
        /// </summary>
        public delegate void ProgressEventHandler(object sender, string status);
        public event ProgressEventHandler ProgressChanged;

        /// <summary>
        /// Each import starts a new guideline and a new list of downloaded classifications.
        /// </summary>
        private Model.Model.IGuideline guideline = new Model.Model.Guideline();
        /// <summary>
        /// Maps a classification namespace URI to its reference entry from the domain listing and
        /// its fully downloaded details; every later stage reads from this map.
        /// </summary>
        private readonly Dictionary<string, (ClassificationReferenceContract, ClassificationContract)> bsddClassifications = new Dictionary<string, (ClassificationReferenceContract, ClassificationContract)>();


        public BssdImporterApi(BsddClient client)
        {
            _client = client;
        }

        public Model.Model.IGuideline ImportGuideline(string filename, string classificationParameter)
        {
            return null;
        }




        /// <summary>
        /// Only forwards to ProcessGuidelineAsync; uri is the domain namespace URI and folderPath
        /// receives the shared-parameter file.
        /// </summary>
        public async Task<Model.Model.IGuideline> ImportGuidelineFromWebAsync(string uri, string folderPath,
            string classificationParameter)
        {
            return await ProcessGuidelineAsync(uri, folderPath, classificationParameter);
        }


        private async Task<IGuideline> ProcessGuidelineAsync(string domainNamespaceUri, string folderPath,
            string classificationParameter)
        {
            // Resetting here keeps entities from a previous import on this instance out of the new
            // guideline.
            guideline = new Model.Model.Guideline();
            bsddClassifications.Clear();
            ProgressChanged?.Invoke(this, "Starting processing $" + domainNamespaceUri);


            var bsddDomainClassifications = await _client.ClassificationsAsync(domainNamespaceUri, false, null);
            ProgressChanged?.Invoke(this, "Bsdd domain information " + bsddDomainClassifications.Name + "-" +
                                         bsddDomainClassifications.Version + " downloaded");
            foreach (var bsddClass in bsddDomainClassifications.Classifications)
            {
                // Classifications are fetched one at a time, each awaited before the next, in the
                // domain's default language.
                var classification = await _client.ClassificationAsync(bsddClass.NamespaceUri, false,
                    bsddDomainClassifications.DefaultLanguageCode);
                // Keys are classification namespace URIs; Add throws if the list repeats one.
                bsddClassifications.Add(bsddClass.NamespaceUri, (bsddClass, classification));
                ProgressChanged?.Invoke(this,
                    $"{bsddClassifications.Count}/{bsddDomainClassifications.Classifications.Count} Classifications downloaded");
            }


            // Order matters: classifications must exist before properties are assigned to them,
            // and property sets are filled after properties so that any unassigned classification
            // property can fall back to a set.
            ProcessDomain(guideline, bsddDomainClassifications);
            ProgressChanged?.Invoke(this, "Domain processed");
            ProcessClassifications(guideline, bsddClassifications);
            ProgressChanged?.Invoke(this, "Classifications processed");
            ProcessProperties(guideline, bsddClassifications);
            ProgressChanged?.Invoke(this, "Properties processed");
            ProcessPropertySets();
            ProgressChanged?.Invoke(this, "PropertySets processed");
            Guideline.Importer.Utils.CreateMappings(guideline, classificationParameter);
            ProgressChanged?.Invoke(this, "Mappings created");
            // The file is named from the domain, e.g. name "X" and version "1.0" give
            // "bsdd-X-1.0-sharedparameters.txt" inside folderPath.
            Guideline.Importer.Utils.CreateSharedParameters(guideline,
                Path.Combine(folderPath,
                    "bsdd-" + bsddDomainClassifications.Name + "-" + bsddDomainClassifications.Version + "-sharedparameters.txt"),"bSDD");
            ProgressChanged?.Invoke(this, "SharedParameters created");




            ProgressChanged?.Invoke(this, "Sorting classifications...");
            // Each list is replaced by a new sorted list rather than sorted in place.
            guideline.Domain.Classifications = guideline.Domain.Classifications.OrderBy(x => x.Name).ToList();
            ProgressChanged?.Invoke(this, "Sorting properties...");
            guideline.Domain.Properties = guideline.Domain.Properties.OrderBy(x => x.Name).ToList();
            ProgressChanged?.Invoke(this, "Sorting property sets...");
            guideline.Domain.PropertySets = guideline.Domain.PropertySets.OrderBy(x => x.Name).ToList();

            return guideline;
        }

        /// <summary>
        /// The domain's namespace URI is stored as its Definition; an unknown or null status throws
        /// from GetStatus and aborts the import.
        /// </summary>
        private static void ProcessDomain(Model.Model.IGuideline guideline, DomainContract bsddDomainInformation)
        {
            guideline.Domain.Name = bsddDomainInformation.Name;
            guideline.Domain.Version = bsddDomainInformation.Version;
            guideline.Domain.Status = GetStatus(bsddDomainInformation.Status);
            guideline.Domain.Definition = bsddDomainInformation.NamespaceUri;
        }

        /// <summary>
        /// Guarantees at least one property set by adding "Generic" when none was found. It then
        /// gives every classification property without a set the first set in the list, which is
        /// not necessarily "Generic".
        /// </summary>
        private void ProcessPropertySets()
        {
            if (guideline.Domain.PropertySets.Count == 0)
            {
                guideline.Domain.PropertySets.Add(new PropertySet() { Name = "Generic" });
            }




            foreach (var classification in guideline.Domain.Classifications)
            {
                foreach (var classificationProperty in classification.ClassificationProperties)
                {
                    if (classificationProperty.PropertySet == null)
                    {
                        classificationProperty.PropertySet = guideline.Domain.PropertySets.FirstOrDefault();
                    }
                }
            }
        }

        /// <summary>
        /// Walks every (classification, property) pair of the downloaded data, skipping
        /// classifications whose property list is null. It keeps one domain property per property
        /// namespace URI and adds a classification property linking each pair to it.
        /// </summary>
        private static void ProcessProperties(Model.Model.IGuideline guideline, Dictionary<string, (ClassificationReferenceContract, ClassificationContract)> bsddClassifications)
        {
            foreach (var (bsddClassifcation, bsddProperty) in
                
                         bsddClassifications.Where(bsddClassification=>bsddClassification.Value.Item2.ClassificationProperties!=null)
                             .SelectMany(bsddClassification => bsddClassification.Value.Item2.ClassificationProperties,
                                 (bsddClassification, item) => (bsddClassification.Value.Item2, item)))
            {

                IProperty property;

                // Domain properties are matched by ID, which holds the property namespace URI;
                // Single throws if two share it.
                if (guideline.Domain.Properties.Any(x => x.ID == bsddProperty.PropertyNamespaceUri))
                {
                    property = guideline.Domain.Properties.Single(x => x.ID == bsddProperty.PropertyNamespaceUri);



                    // A property first seen without allowed values is plain; when a later
                    // classification gives it values, it is replaced by an enum property and
                    // earlier assignments are rebuilt.
                    if (bsddProperty.AllowedValues != null && bsddProperty.AllowedValues.Any() &&
                        property is PropertySimple oldProperty)
                    {
                        property = ConvertSimplePropertyToEnumProperty(guideline, bsddClassifications, bsddProperty, bsddClassifcation);


                        guideline.Domain.Properties.Remove(oldProperty);
                        guideline.Domain.Properties.Add(property);
                    }
                    else if (property is PropertyEnum oldEnumProperty)
                    {
                        // An existing enum property gets one more enum item for this
                        // classification, even when this classification lists no allowed values;
                        // the item then has no values.
                        AddEnumToProperty(oldEnumProperty, bsddProperty, bsddClassifcation);
                    }
                }
                else
                {
                    // A new property becomes an enum as soon as it has at least one allowed value;
                    // otherwise it is a plain property.
                    if (bsddProperty.AllowedValues != null && bsddProperty.AllowedValues.Any())
                    {
                        property = ProcessEnumerableProperty(bsddProperty, bsddClassifcation);
                    }
                    else
                    {
                        property = CreateSimpleProperty(bsddProperty);
                    }

                    guideline.Domain.Properties.Add(property);
                }

                // Runs for every pair, so each distinct non-empty set name is added once.
                AddPropertySet(guideline, bsddProperty);

                // Enum items for this pair are always added above before this call, which needs
                // exactly one matching item.
                AssignToClassification(guideline, bsddClassifcation, bsddProperty, property);
            }
        }

        /// <summary>
        /// Creates the enum property with an item for the current classification. It then finds
        /// classifications already holding the property by its namespace URI, removes their plain
        /// classification property, and adds an enum item and a new enum assignment built from
        /// their own bsdd data. Enum items are finally ordered by name.
        /// </summary>
        private static IProperty ConvertSimplePropertyToEnumProperty(Model.Model.IGuideline guideline,
            Dictionary<string, (ClassificationReferenceContract, ClassificationContract)> bsddClassifications, ClassificationPropertyContract bsddProperty, ClassificationContract bsddClassifcation)
        {
            var classifications = guideline.Domain.Classifications.Where(x => x.ClassificationProperties.Any(y => y.Identifier == bsddProperty.PropertyNamespaceUri));

            var enumProperty = ProcessEnumerableProperty(bsddProperty, bsddClassifcation);
            foreach (var classification in classifications.Where(x =>
                x.ClassificationProperties.Any(y => y.ID != enumProperty.ID)))
            {
                var tempClassification = guideline.Domain.Classifications.Single(x => x.Identifier == classification.Identifier);
                tempClassification.ClassificationProperties.Remove(
                    tempClassification.ClassificationProperties.Single(y => y.Identifier == bsddProperty.PropertyNamespaceUri));
                // The classification Identifier must equal a key of the download map, otherwise
                // the indexer throws KeyNotFoundException.
                var tempBsddClassification = bsddClassifications[classification.Identifier].Item2;
                var tempBsddProperty = bsddClassifications[classification.Identifier].Item2.ClassificationProperties
                    .Single(x => x.PropertyNamespaceUri == bsddProperty.PropertyNamespaceUri);
                AddEnumToProperty(enumProperty, tempBsddProperty, tempBsddClassification);

                AssignToClassification(guideline, tempBsddClassification, tempBsddProperty, enumProperty);
            }


            enumProperty.Enums = enumProperty.Enums.OrderBy(x => x.Name).ToList();
            return enumProperty;
        }

        /// <summary>
        /// Definition and Description both take the bSDD description; an unknown data type becomes
        /// String and an unknown status throws.
        /// </summary>
        private static PropertySimple CreateSimpleProperty(ClassificationPropertyContract bsddProperty)
        {
            return new PropertySimple
            {
                Name = bsddProperty.Name,
                Definition = bsddProperty.Description,
                Description = bsddProperty.Description,
                StorageType = GetStorageType(bsddProperty.DataType),
                ID = bsddProperty.PropertyNamespaceUri,
                Identifier = bsddProperty.PropertyNamespaceUri,
                Status = GetStatus(bsddProperty.PropertyStatus)
            };
        }

        /// <summary>
        /// The returned property already holds one enum item, for the given classification.
        /// </summary>
        private static PropertyEnum ProcessEnumerableProperty(ClassificationPropertyContract bsddProperty, ClassificationContract bsddClassification)
        {
            var property = new PropertyEnum
            {
                Name = bsddProperty.Name,
                Definition = bsddProperty.Description,
                StorageType = GetStorageType(bsddProperty.DataType),
                ID = bsddProperty.PropertyNamespaceUri,
                Identifier = bsddProperty.PropertyNamespaceUri,
                Status = GetStatus(bsddProperty.PropertyStatus),
                Description = bsddProperty.Description,
            };

            AddEnumToProperty(property, bsddProperty, bsddClassification);

          
            return property;
        }

        /// <summary>
        /// One enum item stands for one classification's use of the property, e.g. classification
        /// "Wall" with property "Width" gives the item name "Wall - Width". Its values map each
        /// allowed value's namespace URI to its value text.
        /// </summary>
        private static void AddEnumToProperty(PropertyEnum propertyEnum, ClassificationPropertyContract bsddProperty, ClassificationContract bsddClassification)
        {
            var enumItem = new PropertyEnumItem()
            {
                Name = bsddClassification.Name + " - " + bsddProperty.Name,
                ID = GetPropertyEnumAssignmentIdentifier(
                    bsddClassification,
                    bsddProperty
                )
            };
            if (bsddProperty.AllowedValues != null && bsddProperty.AllowedValues.Any())
            foreach (var allowedValue in bsddProperty.AllowedValues)
            {
                enumItem.Values.Add(allowedValue.NamespaceUri, allowedValue.Value);
            }


            propertyEnum.Enums.Add(enumItem);
        }


        /// <summary>
        /// Two passes: all classifications are created first so that the second pass can link a
        /// child to a parent wherever it appears in the map.
        /// </summary>
        private static void ProcessClassifications(Model.Model.IGuideline guideline,
            
            Dictionary<string, (ClassificationReferenceContract, ClassificationContract)> bsddClassifications)
        {
            foreach (var bsddClassification in bsddClassifications)
            {
                guideline.Domain.Classifications.Add(new Model.Model.Classification()
                {
                    Name = bsddClassification.Value.Item2.Name,
                    ID = bsddClassification.Value.Item2.NamespaceUri,
                    Identifier = bsddClassification.Value.Item2.NamespaceUri,
                    Status = GetStatus(bsddClassification.Value.Item2.Status),
                    Definition = bsddClassification.Value.Item2.Definition,
                    Version = bsddClassification.Value.Item2.VersionNumber.ToString()
                });
            }


            foreach (var item in bsddClassifications)
            {
                // A parent link is made only when a non-blank parent URI is given; First throws if
                // that parent is not among the downloaded classifications.
                if (item.Value.Item2.ParentClassificationReference != null &&
                    !string.IsNullOrWhiteSpace(item.Value.Item2.ParentClassificationReference.NamespaceUri))
                {
                    var classification = guideline.Domain.Classifications.First(x => x.ID == item.Value.Item2.NamespaceUri);
                    var parentClassification = guideline.Domain.Classifications.First(x =>
                     x.ID == item.Value.Item2.ParentClassificationReference.NamespaceUri);
                    // The link is kept on both sides: the child's Parent and an entry in the
                    // parent's Children.
                    classification.Parent = new ClassificationRelation() { Item = parentClassification };
                    parentClassification.Children.Add(new ClassificationRelation() { Item = classification });

                }
            }
        }

        private static void AddPropertySet(Model.Model.IGuideline guideline, ClassificationPropertyContract item)
        {
            // Property sets are deduplicated by name only; a property without a set names none.
            if (string.IsNullOrEmpty(item.PropertySet) || guideline.Domain.PropertySets.Any(x => x.Name == item.PropertySet))
            {
                return;
            }

            guideline.Domain.PropertySets.Add(new PropertySet() { Name = item.PropertySet });
        }

        /// <summary>
        /// Adds one classification property for the pair, pointing at the shared domain property. A
        /// plain property gets a range assignment; an enum property gets an assignment that selects
        /// the enum item made for this classification. The property set is found by name and is
        /// null when the bSDD property names none.
        /// </summary>
        private static void AssignToClassification(Model.Model.IGuideline guideline, ClassificationContract bsddClassification, ClassificationPropertyContract bsddProperty,
            IProperty property)
        {
            
            // First throws when no classification has this namespace URI as ID.
            var classification = guideline.Domain.Classifications.First(x => x.ID == bsddClassification.NamespaceUri);
            var propertySet = guideline.Domain.PropertySets.FirstOrDefault(x => x.Name == bsddProperty.PropertySet);
            if (classification != null)
            {

                if (property is IPropertySimple)
                {
                    // Two fields are read from nullable flags: IsReadonly is true only when
                    // IsWritable is explicitly false, and IsRequired treats null as false.
                    classification.ClassificationProperties.Add(new ClassificationProperty()
                    {
                        Description = property.Description,
                        DefaultValue = bsddProperty.PredefinedValue,
                        Definition = property.Definition,
                        Identifier = bsddProperty.PropertyNamespaceUri,
                        Reference = GetPropertyEnumAssignmentIdentifier(
                            bsddClassification,
                            bsddProperty),
                        IsReadonly = bsddProperty.IsWritable == false,
                        Status = GetStatus(bsddProperty.PropertyStatus),
                        IsRequired = bsddProperty.IsRequired ?? false,
                        Name = property.Name,
                        PropertySet = propertySet,

                        PropertyAssignment =
                            new PropertySimpleAssignment
                            {
                                Max = bsddProperty.MaxInclusive?.ToString() ??
                                      bsddProperty.MaxExclusive?.ToString(),
                                Min = bsddProperty.MinInclusive?.ToString() ??
                                      bsddProperty.MinExclusive?.ToString(),
                                MaxIsInclusive = bsddProperty.MaxInclusive != null,
                                MinIsInclusive = bsddProperty.MinInclusive != null,
                                Property = property

                            }
                    });
                    return;
                }
                // SelectedEnum is looked up by the same identifier the enum item was created with,
                // so the item for this classification must exist exactly once.
                if (property is IPropertyEnum enumProperty)
                {
                    var classificationProperty = new ClassificationProperty()
                    {
                        Description = property.Description,
                        DefaultValue = bsddProperty.PredefinedValue,
                        Definition = property.Definition,
                        Identifier = bsddProperty.PropertyNamespaceUri,
                        Reference = GetPropertyEnumAssignmentIdentifier(
                            bsddClassification,
                            bsddProperty),
                        IsReadonly = bsddProperty.IsWritable == false,
                        Status = GetStatus(bsddProperty.PropertyStatus),
                        IsRequired = bsddProperty.IsRequired ?? false,
                        Name = property.Name,
                        PropertySet = propertySet,
                        PropertyAssignment = new PropertyEnumAssignment
                        {
                            Property = property,
                            SelectedEnum = enumProperty.Enums.Single(x =>
                                x.ID == GetPropertyEnumAssignmentIdentifier(
                                    bsddClassification,
                                    bsddProperty))
                        }
                    };

                    // The shared property is an enum because some classification gave values, but
                    // this one gave none, so free text is allowed here.
                    if ((bsddProperty.AllowedValues == null || !bsddProperty.AllowedValues.Any()))
                    {
                        ((PropertyEnumAssignment)classificationProperty.PropertyAssignment).FreeTextEnabled = true;
                    }


                    classification.ClassificationProperties.Add(classificationProperty);
                }

            }
        }


        /// <summary>
        /// Identifies a property's use within a classification, e.g. URI "u", set "Dimensions",
        /// name "Width" give "u/prop/Dimensions/Width". A null set leaves an empty segment,
        /// "u/prop//Width".
        /// </summary>
        private static string GetPropertyEnumAssignmentIdentifier(ClassificationContract classification, ClassificationPropertyContract classificationProperty)
        {
            return classification.NamespaceUri + "/prop/" + classificationProperty.PropertySet + "/" +
                   classificationProperty.Name;
        }

        /// <summary>
        /// Matching is exact and case-sensitive; null and any unlisted type fall to String.
        /// </summary>
        private static StorageType GetStorageType(string dataType)
        {
            switch (dataType)
            {
                case "Boolean":
                    return StorageType.Boolean;

                case "Character":
                    return StorageType.Character;

                case "Integer":
                    return StorageType.Integer;

                case "Real":
                    return StorageType.Real;

                case "Time":
                    return StorageType.Time;

                case "Date":
                    return StorageType.Date;

                case "String":
                    return StorageType.String;

                default:
                    return StorageType.String;
            }
        }

        /// <summary>
        /// Only "Active", "Preview" and "Inactive" are accepted, with "Preview" read as Active; any
        /// other value, null included, throws. Nothing in this class catches the exception, so it
        /// ends the whole import.
        /// </summary>
        private static Status GetStatus(string status)
        {
            switch (status)
            {
                case "Active":
                    return Status.Active;

                case "Preview":
                    return Status.Active;

                case "Inactive":
                    return Status.Inactive;

                default:
                    throw new ArgumentException(
                        $"Status {status} couldn't be converted to a type of enum {typeof(Status).Assembly}.");
            }
        }
    }
}
