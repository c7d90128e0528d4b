/*
 * One entry of the value order; its text defaults to empty rather than null.
 */
namespace Guideline.Bimq
{
    using System.Xml.Serialization;

    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class EnumerationValueDescriptorValuesOrderVariant
    {
        public string Value { get; set; } = string.Empty;
    }
}
