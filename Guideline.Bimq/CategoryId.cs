/*
 * Holds a category reference read from XML: pname and pvalue attributes plus the element's own
 * text.
 */
namespace Guideline.Bimq
{
    using System.Xml.Serialization;

    [System.Serializable()]
    [XmlRoot(ElementName = "CategoryId")]
    public class CategoryId
    {
        [XmlAttribute(AttributeName = "pname")]
        public string Pname { get; set; }

        [XmlAttribute(AttributeName = "pvalue")]
        public string Pvalue { get; set; }

        [XmlText]
        public string Text { get; set; }

        /// <summary>
        /// Returns pname when non-empty, else the element text, which may be null.
        /// </summary>
        public string GetCategory()
        {
            if (!string.IsNullOrEmpty(Pname))
                return Pname;

            return Text;
        }
    }
}
