/*
 * Pairs a use-case label with a set of property definition groups; both start as empty values, so
 * an element missing either child still gives non-null members.
 */
namespace Guideline.Bimq
{
    using System.Xml.Serialization;

    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class GroupedPropertyDefinitionGroups
    {
        public string UseCase { get; set; }

        [XmlElement(ElementName = "PDGroups")]
        public PropertyDefinitionGroups PDGroups { get; set; }

        public GroupedPropertyDefinitionGroups()
        {
            UseCase = "";
            PDGroups = new PropertyDefinitionGroups();
        }
    }
}
