/*
 * Wraps one enumeration value: a Variant child holding the text, and an Empty attribute that stays
 * false when the attribute is absent.
 */
namespace Guideline.Bimq
{
    using System.Xml.Serialization;

    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class EnumerationValueDescriptorEntryValue
    {
        public EnumerationValueDescriptorEntryValue()
        {
            Empty = false;
            Variant = new EnumerationValueDescriptorEntryValueVariant();
        }

        public EnumerationValueDescriptorEntryValueVariant Variant { get; set; }

        [XmlAttribute]
        public bool Empty { get; set; }
    }
}
