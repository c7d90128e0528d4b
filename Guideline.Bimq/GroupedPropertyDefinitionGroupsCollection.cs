/*
 * Root type for a list of use-case groupings, written with no namespace; the list starts empty and
 * sits in a GroupedPDGCollection wrapper whose items are also named GroupedPDGCollection.
 */
namespace Guideline.Bimq
{
    using System.Collections.Generic;
    using System.Xml.Serialization;

    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class GroupedPropertyDefinitionGroupsCollection
    {
        [XmlArrayItem(ElementName = "GroupedPDGCollection")]
        public List<GroupedPropertyDefinitionGroups> GroupedPDGCollection { get; set; }
        public GroupedPropertyDefinitionGroupsCollection()
        {
            GroupedPDGCollection = new List<GroupedPropertyDefinitionGroups> { };
        }
    }
}
