/*
 * Carries two requirement strings read from the lowercase child elements exchangeRequirement and
 * requirement; a missing element leaves its property null.
 */
namespace Guideline.Bimq
{
    using System.Xml.Serialization;

    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class Requirement
    {
        [System.Xml.Serialization.XmlElementAttribute("exchangeRequirement")]
        public string ExchangeRequirement { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("requirement")]
        public string TheRequirement { get; set; }
    }
}
