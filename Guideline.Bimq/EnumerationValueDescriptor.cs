/*
 * Describes an enumerated value type: the entries come from Entry elements inside a Values
 * wrapper, alongside a separate display order and a multi-value flag.
 */
namespace Guideline.Bimq
{
    using System.Xml.Serialization;
    using System.Collections.Generic;

    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class EnumerationValueDescriptor
    {
        /// <summary>
        /// Reference members start non-null, so XML that omits these elements still yields empty
        /// lists and objects.
        /// </summary>
        public EnumerationValueDescriptor()
        {
            SingleValueDescriptor = new SingleValueDescriptor();
            HasMultiValue = false;
            Values = new List<EnumerationValueDescriptorEntry>();
            ValuesOrder = new EnumerationValueDescriptorValuesOrder();
        }

        public SingleValueDescriptor SingleValueDescriptor { get; set; }

        public bool HasMultiValue { get; set; }

        [XmlArrayItem("Entry", IsNullable = false)]
        public List<EnumerationValueDescriptorEntry> Values { get; set; }

        public EnumerationValueDescriptorValuesOrder ValuesOrder { get; set; }

        /// <summary>
        /// Valid only when at least one entry was read; ValuesOrder and the flags are not checked.
        /// </summary>
        public bool IsValidEnumerationDescriptor()
        {
            var r = false;

            if (this.Values.Count > 0)
                r = true;

            return r;
        }
    }
}
