/*
 * Root of a loaded BIMQ file: each PropertyDefinitionGroup element directly under the root, with
 * no wrapper, becomes one list entry; the list starts empty.
 */
namespace Guideline.Bimq
{
    using System.Collections.Generic;
    using System.Xml.Serialization;

    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public class PropertyDefinitionGroups
    {
        public PropertyDefinitionGroups()
        {
            PropertyDefinitionGroupList = new List<PropertyDefinitionGroup>();
        }

        [XmlElement("PropertyDefinitionGroup")]
        public List<PropertyDefinitionGroup> PropertyDefinitionGroupList { get; set; }
    }
}
