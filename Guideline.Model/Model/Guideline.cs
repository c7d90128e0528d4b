/*
 * Root model object holding the domain, complex data and source-system mappings, with lookups that
 * match mappings by their comma-joined name of source system, source classification, parameter
 * name and parameter value. A classification string is padded or cut to exactly four parts, then
 * matched as given, with the second part as a "*" wildcard, and with the wildcard plus empty
 * parameter parts; the results are merged without repeating a name.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Guideline.Model.Enums;

namespace Guideline.Model.Model
{
    public class Guideline : BaseClass, IGuideline
    {
        /// <summary>
        /// Separator for the four classification-string parts, the same comma Mapping.GetName joins
        /// with.
        /// </summary>
        private const char classificationStringSeparator = ',';

        /// <inheritdoc /> 
        public virtual IDomain Domain { get; set; } = new Domain();

        /// <inheritdoc /> 
        public virtual ComplexData ComplexData { get; set; } = new ComplexData();

        /// <inheritdoc />
        public ICollection<IMapping> Mappings { get; set; } = new List<IMapping>();

        /// <summary>
        /// Matches only system and source classification name, ignoring the parameter parts; a
        /// system listed twice adds its mappings twice.
        /// </summary>
        public ICollection<IMapping> GetMappingsForExternalClassification(IList<SourceSystems> sourceSystems, string sourceClassification)
        {
            var mappings = new List<IMapping>();
            foreach (SourceSystems sourceSystem in sourceSystems)
            {
                mappings.AddRange(Mappings.Where(x => x.SourceApplication == sourceSystem && x.ClassificationMap.SourceClassificationName == sourceClassification));
            }

            return mappings;
        }

        /// <summary>
        /// Treats the fourth part as a classification Identifier, swaps in that classification's
        /// Name and runs the string lookup: "Revit,Walls,Type,&lt;id&gt;" becomes
        /// "Revit,Walls,Type,Exterior". An unknown identifier gives an empty list.
        /// </summary>
        public ICollection<IMapping> GetMappingsForExternalClassificationStringByIdentifier(string classificationString)
        {
            var mappings = new List<IMapping>();
            
            var parts = GetClassificationStringToParts(classificationString);

            var classification = Domain.Classifications.FirstOrDefault(x => x.Identifier == parts[3]);

            if (classification != null)
            {
                parts[3] = classification.Name;

                mappings = GetMappingsForExternalClassificationString(GetClassificationStringFromParts(classificationStringSeparator, parts)).ToList();
            }
            
            return mappings;            
        }

        /// <summary>
        /// Exact matches come first, then wildcard matches, then parameterless wildcard matches,
        /// the later two skipping names already listed. Example: "Revit,Walls,Material,Concrete"
        /// also matches mappings named "Revit,*,Material,Concrete" and "Revit,*,,".
        /// </summary>
        public ICollection<IMapping> GetMappingsForExternalClassificationString(string classificationString)
        {
            var mappings = new List<IMapping>();

            mappings.AddRange(Mappings.Where(x => x.GetName() == classificationString));

            var foundAsteriskMappings = Mappings.Where(x => x.GetName() == ReplaceBuiltinCategoryWithAsterix(classificationString, classificationStringSeparator));

            AddFoundMappings(mappings, foundAsteriskMappings);
            
            var foundAsteriskMappingsWithoutParameter = Mappings.Where(x => x.GetName() == ReplaceParameterClassificationAddAsterix(classificationString));

            AddFoundMappings(mappings, foundAsteriskMappingsWithoutParameter);

            return mappings;
        }

        /// <summary>
        /// Deduplicates by name, not by reference, so another mapping with a name already listed is
        /// dropped.
        /// </summary>
        private static void AddFoundMappings(List<IMapping> mappings, IEnumerable<IMapping> asteriskMappings)
        {
            foreach (IMapping item in asteriskMappings)
            {
                if (!mappings.Any(x => x.GetName() == item.GetName()))
                {
                    mappings.Add(item);
                }
            }
        }

        private string ReplaceParameterClassificationAddAsterix(string classificationString)
        {
            var parts = GetClassificationStringToParts(ReplaceBuiltinCategoryWithAsterix(classificationString, classificationStringSeparator));

            parts[2] = "";
            parts[3] = "";

            return GetClassificationStringFromParts(classificationStringSeparator, parts);
        }

        /// <summary>
        /// The string is normalized to four parts before the second becomes "*", so "Revit" gives
        /// "Revit,*,,".
        /// </summary>
        private string ReplaceBuiltinCategoryWithAsterix(string classificationString, char classificationStringSeparator)
        {
            var parts = GetClassificationStringToParts(classificationString);

            parts[1] = "*";

            return GetClassificationStringFromParts(classificationStringSeparator, parts);
        }

        private static string GetClassificationStringFromParts(char classificationStringSeparator, string[] classificationStringParts)
        {
            return string.Join(new string(new[] { classificationStringSeparator }), classificationStringParts);
        }

        /// <summary>
        /// Pads with commas or drops extra parts so callers can index parts 1 to 3: "Revit,Walls"
        /// gives [Revit, Walls, "", ""], five parts keep the first four, and an empty string gives
        /// four empty parts.
        /// </summary>
        private static string[] GetClassificationStringToParts(string classificationString)
        {
            var parts = StringSplitClassificationString(classificationString);

            if (parts.Length == 1)
            {
                parts = StringSplitClassificationString(classificationString + ",,,");
            }

            else if (parts.Length == 2)
            {
                parts = StringSplitClassificationString(classificationString + ",,");
            }
            else if (parts.Length == 3)
            {
                parts = StringSplitClassificationString(classificationString + ",");
            }
            else if (parts.Length > 4)
            {
                parts = parts.Take(4).ToArray();
            }

            return parts;
        }

        private static string[] StringSplitClassificationString(string classificationString)
        {
            return classificationString.Split(classificationStringSeparator);
        }

        /// <summary>
        /// Compares properties by reference, not by Identifier; every parameter mapping needs a
        /// TargetParameter with a PropertyAssignment, or the lookup throws.
        /// </summary>
        public ICollection<IMapping> GetMappingsForProperty(IProperty property)
        {
            return Mappings.Where(x => x.ParameterMappings.Any(y => y.TargetParameter.PropertyAssignment.Property == property)).ToList();
        }
    }
}
