/*
 * A named group of property definitions; the name comes from a Name element and the definitions
 * from a PropertyDefinitions wrapper of PropertyDefinition items, so an empty wrapper yields an
 * empty list.
 */
namespace Guideline.Bimq
{
    using System.Collections.Generic;
    using System.Xml.Serialization;

    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class PropertyDefinitionGroup
    {

        public PropertyDefinitionGroup()
        {
            PDGName = new PropertyDefinitionGroupName();
            PropertyDefinitions = new List<PropertyDefinition>();
        }

        [XmlElement("Name")]
        public PropertyDefinitionGroupName PDGName { get; set; }

        [System.Xml.Serialization.XmlArrayItemAttribute("PropertyDefinition", IsNullable = false)]
        public List<PropertyDefinition> PropertyDefinitions { get; set; }
    }
}
