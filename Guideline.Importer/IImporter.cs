/*
 * Declares the contract for loading a guideline, from a local file or from a web URI into a
 * folder, using a classification parameter.
 */
using Guideline.Model.Model;
using System.Threading.Tasks;

namespace Guideline.Importer
{
    public interface IImporter
    {
        IGuideline ImportGuideline(string filename, string classificationParameter);

        Task<IGuideline> ImportGuidelineFromWebAsync(string uri, string folderPath, string classificationParameter);
    }
}
