/*
 * Carries a Revit name for a property definition: the element text is the name, with an id
 * attribute and a built_in flag read as an XML boolean.
 */
namespace Guideline.Bimq
{
    using System.Xml.Serialization;

    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class DefinitionNameRevit
    {
        [System.Xml.Serialization.XmlAttributeAttribute("id")]
        public string RevitBuiltinID { get; set; }

        [System.Xml.Serialization.XmlAttributeAttribute("built_in")]
        public bool IsBuiltIn { get; set; }

        [System.Xml.Serialization.XmlTextAttribute()]
        public string Value { get; set; }
    }
}
