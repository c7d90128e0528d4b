/*
 * Describes a single value through its ValueType, which starts non-null so callers can read it
 * without a check.
 */
namespace Guideline.Bimq
{
    using System.Xml.Serialization;

    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class SingleValueDescriptor
    {
        public SingleValueDescriptor()
        {
            ValueType = new ValueType();
        }

        public ValueType ValueType { get; set; }

        /// <summary>
        /// Valid when the type text is non-empty.
        /// </summary>
        public bool IsValidSingleDescriptor()
        {
            var r = false;

            if (!string.IsNullOrEmpty(this.ValueType.Text))
                r = true;

            return r;
        }
    }
}
