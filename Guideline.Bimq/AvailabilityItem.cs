/*
 * Maps one AvailabilityItem element: a category reference, an optional BIMQ classification string
 * and a requirement, and picks the name used to classify it.
 */
namespace Guideline.Bimq
{
    using System.Xml.Serialization;

    [System.Serializable()]
    [XmlRoot(ElementName = "AvailabilityItem")]
    public class AvailabilityItem
    {
        [XmlElement(ElementName = "CategoryId")]
        public CategoryId CategoryId { get; set; }

        [XmlElement("BIMQ")]
        public string BIMQ { get; set; }

        [XmlElement("Requirement")]
        public Requirement Requirement { get; set; }

        public string GetClassificationName()
        {
            // A non-empty BIMQ wins; otherwise the category decides, so CategoryId must be set
            // whenever BIMQ is empty.
            if (!string.IsNullOrEmpty(BIMQ))
                return BIMQ;

            return CategoryId.GetCategory();
        }
    }
}
