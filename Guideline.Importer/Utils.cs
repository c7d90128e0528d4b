/*
 * Builds Revit-side data for a guideline: CreateMappings adds a Dynamo mapping per classification
 * with one parameter mapping per classification property, and CreateSharedParameters writes a
 * shared parameter text file with one entry per domain property. The two share data through
 * guideline.Mappings. Each shared parameter's type is read from the SourceParameterValueType
 * strings that CreateMappings stores. CreateMappings should therefore run first, or every
 * parameter falls back to the default ParameterType. Parameter GUIDs come from an MD5 hash of the
 * property ID, so they stay the same across runs.
 */
using CodeCave.Revit.Toolkit;
using CodeCave.Revit.Toolkit.Parameters.Shared;
using Guideline.Model.Model;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.Text;
using System.Security.Cryptography;
using System;
using Guideline.Model.Enums;

namespace Guideline.Importer
{
    public static class Utils
    {
        /// <summary>
        /// Used both as the source classification name of new mappings and inside the mapping
        /// lookup key.
        /// </summary>
        private const string classificationBuildIn = "OST_GenericModel";

        public static void CreateSharedParameters(IGuideline guideline, string filePath, string groupName)
        {
            // A single group named groupName is registered with the value 100, and every parameter
            // is placed in that group.
            var file = new SharedParameterFile(new Dictionary<string, int> { { groupName, 100 } });

            foreach (var property in guideline.Domain.Properties)
            {
                // A failure for one property, such as an unparseable value type, is logged and
                // skipped so the rest are still written.
                try
                {
                    file.Parameters.Add(
                        StringToGUID(property.ID),
                        property.Name,
                        file.Groups.FirstOrDefault(g => groupName.Equals(g.Name)),
                        GetValueTypeFromMappings(property, guideline));
                }
                catch (System.Exception ex)
                {
                    System.Console.WriteLine($"Error creating shared parameter for {property.Name}: {ex.Message}");
                }
            }

            // The output path keeps the caller's name but takes a .txt extension.
            var textFilePath = Path.ChangeExtension(filePath, "txt");
            file.Save(textFilePath, overwrite: false);
        }

        /// <summary>
        /// Checks mappings in order and uses the first parameter mapping whose target name equals
        /// the property name.
        /// </summary>
        public static ParameterType GetValueTypeFromMappings(IProperty property, IGuideline guideline)
        {
            ParameterType parameterType = default(ParameterType);
            foreach (var mapping in guideline.Mappings)
            {
                var paramMapping = mapping.ParameterMappings.FirstOrDefault(x => x.TargetParameter.Name == property.Name);
                if (paramMapping != null)
                {
                    // Case-insensitive parse, so "TEXT" from GetValueType matches
                    // ParameterType.Text. An unknown string throws, and the caller catches it.
                    parameterType = (ParameterType)Enum.Parse(typeof(ParameterType), paramMapping.SourceParameterValueType, true);
                    break;
                }
            }
            // Stays default(ParameterType) when no mapping names this property.
            return parameterType;
        }

        /// <summary>
        /// The 16-byte MD5 digest fills a Guid exactly. The input bytes depend on Encoding.Default,
        /// so IDs map to the same GUID only while that encoding stays the same.
        /// </summary>
        public static Guid StringToGUID(string value)
        {
            using (var md5 = MD5.Create())
                return new Guid(md5.ComputeHash(Encoding.Default.GetBytes(value)));
        }

        public static void CreateMappings(IGuideline guideline, string classificationParameter)
        {
            foreach (var classification in guideline.Domain.Classifications)
            {
                // An existing mapping is reused when its GetName() equals the key for this
                // classification; otherwise a new one is built and added.
                var mapping = guideline.Mappings.FirstOrDefault(x => x.GetName() == GetNameForAvailabilityItem(classification, classificationParameter));

                if (mapping == null)
                {
                    mapping = new Mapping()
                    {
                        SourceApplication = SourceSystems.Dynamo,
                        ClassificationMap = new ClassificationMapping()
                        {
                            SourceClassificationName = classificationBuildIn,
                            SourceClassificationParameterName = classificationParameter,
                            SourceClassificationParameterValue = classification.Name,
                            TargetClassification = classification
                        }
                    };

                    guideline.Mappings.Add(mapping);
                }

                // These parameter mappings are appended to the mapping whether it was found or
                // newly created.
                foreach (var classificationProperty in classification.ClassificationProperties)
                {
                    mapping.ParameterMappings.Add(new ParameterMapping()
                    {
                        SourceParameter = classificationProperty.Name,
                        TargetParameter = classificationProperty,
                        SourceParameterValueType = GetValueType(classificationProperty),
                        UsageType = UsageType.Instance,
                        Direction = ParameterMappingDirection.DBToModel,
                        LocationParameter = ParameterLocation.Project,
                    });
                }
            }
        }

        public static string GetValueType(IClassificationProperty classificationProperty)
        {
            switch (classificationProperty.PropertyAssignment.Property.StorageType)
            {
                case StorageType.String:
                    return "TEXT";
                case StorageType.Boolean:
                    return "YESNO";
                case StorageType.Integer:
                    return "INTEGER";
                case StorageType.Real:
                    return "NUMBER";
                // Any other storage type is written as text.
                default:
                    return "TEXT";
            }
        }

        public static string GetNameForAvailabilityItem(IClassification classification, string classificationParameter)
        {
            // The key joins source system, built-in category, parameter and classification name,
            // e.g. parameter "Class" and classification "Wall" give
            // "Dynamo,OST_GenericModel,Class,Wall".
            return string.Format("{0},{1},{2},{3}", SourceSystems.Dynamo, classificationBuildIn, classificationParameter, classification.Name);
        }
    }
}
