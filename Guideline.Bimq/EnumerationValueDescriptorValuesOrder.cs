/*
 * Holds the display order of enumeration values as repeated Variant elements directly under this
 * element, plus a ValuesNum attribute that is taken as given and not checked against the list's
 * count.
 */
namespace Guideline.Bimq
{
    using System.Xml.Serialization;
    using System.Collections.Generic;

    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class EnumerationValueDescriptorValuesOrder
    {
        public EnumerationValueDescriptorValuesOrder()
        {
            Variant = new List<EnumerationValueDescriptorValuesOrderVariant>();
        }

        [XmlElement("Variant")]
        public List<EnumerationValueDescriptorValuesOrderVariant> Variant { get; set; }

        [XmlAttribute]
        public int ValuesNum { get; set; }
    }
}
