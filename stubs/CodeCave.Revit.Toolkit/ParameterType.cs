// Stand-in for the CodeCave.Revit.Toolkit package (not served by the registry): only what
// Guideline.Importer.Utils calls.
namespace CodeCave.Revit.Toolkit
{
    /// <summary>
    /// Data types of Revit shared parameters that the importers produce. Text comes first, so it
    /// is the default.
    /// </summary>
    public enum ParameterType
    {
        Text,
        Integer,
        Number,
        YesNo
    }
}
