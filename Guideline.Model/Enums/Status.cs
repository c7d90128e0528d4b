/*
 * Two-state entity status; Active is the zero value and so the default for new entities.
 */
namespace Guideline.Model.Enums
{
    public enum Status
    {
        Active,
        Inactive,
    }
}
