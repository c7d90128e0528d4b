/*
 * Holds a property's BIMQ name and its Revit name; the Revit part starts non-null.
 */
namespace Guideline.Bimq
{
    using System.Xml.Serialization;

    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class PropertyDefinitionName
    {
        public DefinitionNameRevit Revit { get; set; } = new DefinitionNameRevit();

        public string BIMQ { get; set; }
    }
}
