/*
 * One key/value pair of an enumeration; both parts start non-null, so a bare Entry element gives
 * an empty key and a default value.
 */
namespace Guideline.Bimq
{
    using System.Xml.Serialization;

    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class EnumerationValueDescriptorEntry
    {
        public EnumerationValueDescriptorEntry()
        {
            Value = new EnumerationValueDescriptorEntryValue();
        }

        public string Key { get; set; } = string.Empty;

        public EnumerationValueDescriptorEntryValue Value { get; set; }
    }
}
