/*
 * Stores the variant text as read and HTML-decodes it on every get, so a stored &amp; comes back
 * as &.
 */
namespace Guideline.Bimq
{
    using System.Web;
    using System.Xml.Serialization;

    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class EnumerationValueDescriptorEntryValueVariant
    {
        public string Value { get { return HttpUtility.HtmlDecode(this.valueField); } set { this.valueField = value; } }

        private string valueField = string.Empty;
    }
}
