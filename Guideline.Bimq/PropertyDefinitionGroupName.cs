/*
 * Gives a group its BIMQ name and its Revit name, each read from a child element.
 */
namespace Guideline.Bimq
{
    using System.Xml.Serialization;

    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class PropertyDefinitionGroupName
    {
        public string BIMQ { get; set; }

        [XmlElement("Revit")]
        public string Revit { get; set; }
    }
}
