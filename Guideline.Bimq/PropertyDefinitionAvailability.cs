namespace Guideline.Bimq
{
    using System;
    using System.Xml.Serialization;
    using System.Collections.Generic;

    [System.Serializable()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    
    public class PropertyDefinitionAvailability
    {
        public PropertyDefinitionAvailability()
        {
            PropertyAvailability = new object();
            AvailabilityItems = new List<AvailabilityItem>();
        }

        public object PropertyAvailability { get; set; }

        [System.Xml.Serialization.XmlArrayItemAttribute("AvailabilityItem", IsNullable = false)]
        public List<AvailabilityItem> AvailabilityItems { get; set; }

        /// <summary>
        /// True for a null or empty category, or when an item matches the category text and has
        /// neither pname nor pvalue. False when nothing matches or every match carries a
        /// classification filter. An item without CategoryId matches no category. Any exception is
        /// swallowed and the result so far is returned.
        /// </summary>
        public bool IsProjectParam(string revitCategory)
        {
            var r = false;

            if (string.IsNullOrEmpty(revitCategory))
                r = true;
            else
            {
                try
                {
                    var found = AvailabilityItems.FindAll(delegate (AvailabilityItem x)
                    {
                        return x.CategoryId?.Text == revitCategory;
                    });

                    // With no matching item the result stays false.
                    if (found.Count <= 0)
                        return r;

                    foreach (var ai in found)
                    {
                        if (!string.IsNullOrEmpty(ai.CategoryId.Pname) || !string.IsNullOrEmpty(ai.CategoryId.Pvalue))
                        {
                            r = false;
                        }
                        else
                        {
                            // One unfiltered match is enough, so the loop stops here.
                            r = true;
                            break;
                        }
                    }
                }
                catch (Exception)
                {
                }
            }

            return r;
        }

        /// <summary>
        /// True when any item has exactly this pname and pvalue pair. The comparison is ordinal and
        /// case-sensitive, and null matches only null.
        /// </summary>
        public bool IsRightClassification(string classificationProperty, string classificationValue)
        {
            var r = false;

            var found = AvailabilityItems.FindAll(delegate (AvailabilityItem x)
            { return (x.CategoryId.Pname == classificationProperty && x.CategoryId.Pvalue == classificationValue); });

            if (found.Count > 0)
                r = true;
            return r;
        }
    }
}
