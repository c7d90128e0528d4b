/*
 * Two transfer directions between model and database, numbered explicitly.
 */
namespace Guideline.Model.Enums
{
    public enum Direction
    {
        ModelToDB = 0,
        DBToModel = 1
    }
}
