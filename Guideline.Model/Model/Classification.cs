/*
 * Classification entity linked to other classifications through ClassificationRelation wrappers,
 * as a list of children and a single parent.
 */
using System.Collections.Generic;
using System.Linq;

namespace Guideline.Model.Model
{
    public class Classification : BaseClass, IClassification
    {
        /// <inheritdoc/>
        public virtual ICollection<IClassificationRelation> Children { get; set; } = new List<IClassificationRelation>();

        /// <inheritdoc/>
        public virtual ICollection<IClassificationProperty> ClassificationProperties { get; set; } = new List<IClassificationProperty>();

        /// <inheritdoc/>
        public IClassificationRelation Parent { get; set; }        

        /// <inheritdoc/>
        public void AddSubClassification(IClassification subClassification)
        {
            // Children stay unique by Identifier, so adding one already present does nothing. The
            // child's Parent is not set here; callers link both sides.
            if (!Children.Any(x => x.Item.Identifier == subClassification.Identifier))
            {
                ClassificationRelation classificationRelation = new ClassificationRelation();
                classificationRelation.Item = subClassification;
                Children.Add(classificationRelation);
            }            
        }

        /// <inheritdoc/>
        public void AddParentClassification(IClassification parentClassification)
        {
            // Replaces any earlier parent without a check, and does not add this classification to
            // the parent's Children.
            ClassificationRelation classificationRelation = new ClassificationRelation();
            classificationRelation.Item = parentClassification;
            Parent = classificationRelation;
        }        
    }
}
