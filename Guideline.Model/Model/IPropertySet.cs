namespace Guideline.Model.Model
{
    /// <summary>
    /// A named set of properties; it has no members beyond those of IBaseClass.
    /// </summary>
    public interface IPropertySet : IBaseClass
    {
    }
}
