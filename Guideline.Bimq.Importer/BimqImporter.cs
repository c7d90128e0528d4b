/*
 * Derives import settings for BIMQ property definitions: whether a property applies per type or
 * per instance, its value type name, its storage type, and naming strings built from its
 * availability data. The two importer entry points either convert a BIMQ XML file into a guideline
 * or, for web import, throw straight away.
 */
using System.Linq;
using System.Threading.Tasks;
using Guideline.Bimq;
using Guideline.Importer;
using Guideline.Model;
using Guideline.Model.Enums;
using Guideline.Model.Model;

namespace Guideline.Bimq.Importer
{
    public partial class BimqImporter : IImporter
    {
        private static string GetAddonNameForEnum(PropertyDefinition propdef)
        {
            // First() throws when the availability has no items; otherwise the result is an
            // underscore followed by the first item's classification name.
            return "_" + propdef.Availability.AvailabilityItems.First().GetClassificationName();
        }
        
        private UsageType GetUsageType(PropertyDefinition propdef, IMapping mapping)
        {
            UsageType usageType = UsageType.Type;
            // Type usage is kept only when the availability counts as a project parameter for the
            // mapping's source classification name; every other case becomes Instance.
            if (!propdef.Availability.IsProjectParam(mapping.ClassificationMap.SourceClassificationName))
            {
                usageType = UsageType.Instance;
            }

            return usageType;
        }
        
        private string GetValueType(PropertyDefinition propdef)
        {
            string text = null;
            // An enum property reports "Text"; any other property passes its raw value type text
            // through, such as "REAL".
            if (!IsEnumValueType(propdef))
            {
                text = propdef.ValueDescriptor.SingleValueDescriptor.ValueType.Text;
            }
            else
            {
                text = "Text";
            }
            
            return text;
        }
        
        private bool IsEnumValueType(PropertyDefinition propdef)
        {
            // A null or empty value type text is what marks a property as an enum.
            if(!string.IsNullOrEmpty(propdef.ValueDescriptor.SingleValueDescriptor.ValueType.Text))
            {
                return false;
            }

            return true;
        }
        
        private StorageType GetStorageTypeForProperty(PropertyDefinition propdef)
        {
            if (propdef.ValueDescriptor.SingleValueDescriptor != null)
            {
                // The match is case-sensitive, so "real" falls to the default String. "NUMBER"
                // maps to Integer, while "NUMERIC" and "REAL" map to Real.
                switch (propdef.ValueDescriptor.SingleValueDescriptor.ValueType.Text)
                {
                    case "YESNO":
                        return StorageType.Boolean;
                    case "TEXT":
                    case "MULTILINETEXT":
                        return StorageType.String;
                    case "NUMBER":
                        return StorageType.Integer;
                    case "NUMERIC":
                    case "REAL":
                        return StorageType.Real;
                    default:
                        return StorageType.String;
                }
            }

            // A property with no single value descriptor is stored as String.
            return StorageType.String;
        }
        
        private string GetNameForAvailabilityItem(AvailabilityItem item)
        {
            // The four parts are joined by commas, giving "BIMQ,text,pname,pvalue".
            return SourceSystems.BIMQ.ToString() + "," + item.CategoryId.Text + "," + item.CategoryId.Pname + "," + item.CategoryId.Pvalue;
        }

        public IGuideline ImportGuideline(string filename, string classificationParameter)
        {
            return ConvertFromBimqXml(filename);
        }
        
        public Task<IGuideline> ImportGuidelineFromWebAsync(string uri, string folderPath, string classificationParameter)
        {
            throw new System.NotImplementedException("Web import is not supported for bimq.");
        }
    }
}
