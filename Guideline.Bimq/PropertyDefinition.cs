/*
 * Models one property definition: names, description, flags, value descriptor and availability
 * list, and answers whether it applies to a category. Only the CategoryId text of each
 * availability item is compared, and an item whose text is * makes the definition apply
 * everywhere.
 */
namespace Guideline.Bimq
{
    using System.Linq;
    using System.Xml.Serialization;

    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class PropertyDefinition
    {
        /// <summary>
        /// Stays true when the XML has no InstanceParameter element.
        /// </summary>
        public bool InstanceParameter { get; set; } = true;

        public PropertyDefinition()
        {
            PDName = new PropertyDefinitionName();
            ValueDescriptor = new ValueDescriptor();
            Availability = new PropertyDefinitionAvailability();
        }

        [XmlElement("Name")]
        public PropertyDefinitionName PDName { get; set; }

        public string Description { get; set; }

        public bool Readonly { get; set; }

        public bool Required { get; set; }

        public ValueDescriptor ValueDescriptor { get; set; }

        public PropertyDefinitionAvailability Availability { get; set; }

        public bool SupportsCategory(string categoryName)
        {
            var r = false;

            // The wildcard check comes first, so an item with * makes any category name match.
            if (IsAsterixClassification())
                return true;

            // Exact, case-sensitive match on the element text; pname and pvalue play no part here.
            var ai = Availability.AvailabilityItems.Find(delegate (AvailabilityItem x)
            {
                return x.CategoryId.Text == categoryName;
            });

            if (ai != null)
                r = true;

            return r;
        }

        public bool IsAsterixClassification()
        {
            var r = false;

            if (Availability.AvailabilityItems.Any(prop => prop.CategoryId.Text == "*"))
                r = true;

            return r;
        }
    }
}
