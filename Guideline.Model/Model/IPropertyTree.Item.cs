/*
 * Declares a settable ComplexDataItem Item on every IPropertyTree implementation.
 */
namespace Guideline.Model.Model
{
	public partial interface IPropertyTree
	{
        public ComplexDataItem Item { get; set; }
    }
}
