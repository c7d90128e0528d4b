/*
 * Describes a value's type as element text with a unit attribute and optional limit and default
 * children, all kept as strings.
 */
namespace Guideline.Bimq
{
    using System.Xml.Serialization;

    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class ValueType
    {
        [XmlAttribute(AttributeName = "unit")]
        public string Unit { get; set; }

        [XmlText]
        public string Text { get; set; }

        /// <summary>
        /// With IsNullable, a null is written as an xsi:nil element rather than left out.
        /// </summary>
        [XmlElement(ElementName = "MinValue", IsNullable = true)]
        public string MinValue { get; set; }

        [XmlElement(ElementName = "MaxValue", IsNullable = true)]
        public string MaxValue { get; set; }

        [XmlElement(ElementName = "DefaultValue", IsNullable = true)]
        public string DefaultValue { get; set; }
    }
}
