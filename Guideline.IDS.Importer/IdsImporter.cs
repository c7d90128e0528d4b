/*
 * Reads an IDS XML document with LINQ to XML and builds a guideline: the header from the info
 * element, one classification per specification element at any depth, and one classification
 * property per property requirement. Properties are keyed by property set name and base name and
 * created the first time a key is seen; that first requirement decides enum versus simple and the
 * storage type. Property sets are found by name or created. Mappings and shared parameters are
 * generated from the finished domain, so those two calls must stay after the loop.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using Guideline.Model.Enums;
using Guideline.Model.Model;

namespace Guideline.IDS.Importer
{
    /// <summary>
    /// Imports a buildingSMART IDS 1.0 file: each specification becomes a classification and each
    /// required property a property assigned to it.
    /// </summary>
    public class IdsImporter : Guideline.Importer.IImporter
    {
        /// <summary>
        /// Every IDS element name must be qualified with ids, and the enumeration restrictions with
        /// xs, or the lookups find nothing.
        /// </summary>
        private static readonly XNamespace ids = "http://standards.buildingsmart.org/IDS";
        private static readonly XNamespace xs = "http://www.w3.org/2001/XMLSchema";

        public IGuideline ImportGuideline(string filename, string classificationParameter)
        {
            var document = XDocument.Load(filename);
            IGuideline guideline = new Model.Model.Guideline();

            var info = document.Root.Element(ids + "info");
            // A missing info or title element gives an empty string; a missing description stays
            // null.
            guideline.Name = (string)info?.Element(ids + "title") ?? string.Empty;
            guideline.Version = (string)info?.Element(ids + "version") ?? string.Empty;
            guideline.Description = (string)info?.Element(ids + "description");

            // Properties are shared by property set and name, so a property required by several
            // specifications is created once.
            var properties = new Dictionary<(string, string), IProperty>();

            foreach (var specification in document.Root.Descendants(ids + "specification"))
            {
                var classification = new Classification()
                {
                    Name = (string)specification.Attribute("name") ?? string.Empty,
                    Definition = (string)specification.Attribute("description")
                };
                // The attribute replaces the identifier only when present; otherwise the value the
                // new Classification already holds is kept.
                classification.Identifier = (string)specification.Attribute("identifier") ?? classification.Identifier;
                guideline.Domain.Classifications.Add(classification);

                // Only property facets are read; with no requirements element the classification
                // is added with no properties.
                var requirements = specification.Element(ids + "requirements")?.Elements(ids + "property") ?? Enumerable.Empty<XElement>();
                foreach (var requirement in requirements)
                {
                    // Both names are null when the facet or its simpleValue element is missing;
                    // (null, null) is still a valid dictionary key.
                    var propertySetName = SimpleValue(requirement, "propertySet");
                    var name = SimpleValue(requirement, "baseName");
                    // A missing value or restriction element gives an empty list, which makes a
                    // new property simple.
                    var values = requirement.Element(ids + "value")?.Element(xs + "restriction")?.Elements(xs + "enumeration")
                        .Select(e => (string)e.Attribute("value")).ToList() ?? new List<string>();

                    // The first requirement wins: if it had no enumeration the property stays
                    // simple, and a later requirement with values gets a simple assignment,
                    // dropping its values.
                    if (!properties.TryGetValue((propertySetName, name), out var property))
                    {
                        property = values.Any() ? new PropertyEnum() : new PropertySimple();
                        property.Name = name;
                        // Matched case-insensitively; see GetStorageType.
                        property.StorageType = GetStorageType((string)requirement.Attribute("dataType"));
                        properties.Add((propertySetName, name), property);
                        guideline.Domain.Properties.Add(property);
                    }

                    IPropertyAssignment assignment;
                    if (property is PropertyEnum propertyEnum)
                    {
                        // Each specification gets its own enum item with the values it allows.
                        var enumItem = new PropertyEnumItem() { Name = classification.Name + " - " + name };
                        foreach (var value in values)
                        {
                            // Each allowed value is stored under itself as key.
                            enumItem.Values[value] = value;
                        }

                        propertyEnum.Enums.Add(enumItem);
                        assignment = new PropertyEnumAssignment() { Property = property, SelectedEnum = enumItem };
                    }
                    else
                    {
                        assignment = new PropertySimpleAssignment() { Property = property };
                    }

                    // Linear search by name; the first match is reused.
                    var propertySet = guideline.Domain.PropertySets.FirstOrDefault(x => x.Name == propertySetName);
                    if (propertySet == null)
                    {
                        propertySet = new PropertySet() { Name = propertySetName };
                        guideline.Domain.PropertySets.Add(propertySet);
                    }

                    classification.ClassificationProperties.Add(new ClassificationProperty()
                    {
                        PropertyAssignment = assignment,
                        PropertySet = propertySet,
                        // IDS 1.0 takes a requirement without cardinality as required.
                        IsRequired = (string)requirement.Attribute("cardinality") != "optional"
                    });
                }
            }

            // These run after every specification is read, so they see all classifications and
            // properties.
            Guideline.Importer.Utils.CreateMappings(guideline, classificationParameter);
            Guideline.Importer.Utils.CreateSharedParameters(guideline, filename, "IDS");

            return guideline;
        }

        public Task<IGuideline> ImportGuidelineFromWebAsync(string uri, string folderPath, string classificationParameter)
        {
            // Always throws; only file import is available.
            throw new NotImplementedException("Web import is not supported for IDS.");
        }

        private static string SimpleValue(XElement requirement, string facet)
        {
            // Casting a missing element to string gives null rather than throwing.
            return (string)requirement.Element(ids + facet)?.Element(ids + "simpleValue");
        }

        private static StorageType GetStorageType(string dataType)
        {
            // A null dataType falls to the default and yields String.
            switch (dataType?.ToUpperInvariant())
            {
                case "IFCBOOLEAN":
                case "IFCLOGICAL":
                    return StorageType.Boolean;
                case "IFCINTEGER":
                // Listed before the MEASURE guard so it stays Integer; IFCLENGTHMEASURE, for
                // example, reaches the guard and yields Real.
                case "IFCCOUNTMEASURE":
                    return StorageType.Integer;
                case "IFCDATE":
                    return StorageType.Date;
                case "IFCTIME":
                case "IFCDATETIME":
                case "IFCDURATION":
                    return StorageType.Time;
                case "IFCREAL":
                    return StorageType.Real;
                case string measure when measure.EndsWith("MEASURE"):
                    return StorageType.Real;
                default:
                    return StorageType.String;
            }
        }
    }
}
