/*
 * Property set entity carrying only the shared base fields.
 */
namespace Guideline.Model.Model
{
    public class PropertySet : BaseClass, IPropertySet
    {
    }
}
