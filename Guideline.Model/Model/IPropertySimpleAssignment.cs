namespace Guideline.Model.Model
{
    /// <summary>
    /// Assignment of a simple property with the range that applies to the classification.
    /// </summary>
    public interface IPropertySimpleAssignment : IPropertyAssignment, IPropertyRange
    {
    }
}
