namespace Guideline.Model.Model
{
    /// <summary>
    /// Simple property with a range of allowed values.
    /// </summary>
    public interface IPropertySimple : IProperty, IPropertyRange
    {
    }
}
