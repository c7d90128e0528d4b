/*
 * Classification carrier that adds its property list to the shared base fields.
 */
using Guideline.Model.Model;
using System.Collections.Generic;

namespace Guideline.Model.DTOs
{
    public class ClassificationDTO : BaseClass
    {
        public ICollection<IClassificationProperty> ClassificationProperties { get; set; }
    }
}
