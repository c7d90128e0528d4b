/*
 * Holds both the single and the enumeration form of a value description; both start non-null, and
 * their own validity checks tell which one the XML actually filled.
 */
namespace Guideline.Bimq
{
    using System.Xml.Serialization;

    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class ValueDescriptor
    {
        public ValueDescriptor()
        {
            SingleValueDescriptor = new SingleValueDescriptor();
            EnumerationValueDescriptor = new EnumerationValueDescriptor();
        }

        public SingleValueDescriptor SingleValueDescriptor { get; set; }

        public EnumerationValueDescriptor EnumerationValueDescriptor { get; set; }
    }
}
