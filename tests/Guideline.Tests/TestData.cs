using System.IO;

namespace Guideline.Tests
{
    internal static class TestData
    {
        /// <summary>
        /// Copies a file of the test data into a new folder, so that files written beside it start
        /// anew in each test.
        /// </summary>
        public static string CopyToTempFolder(string name)
        {
            var target = Path.Combine(Directory.CreateTempSubdirectory().FullName, name);
            File.Copy(Path.Combine(System.AppContext.BaseDirectory, "Data", name), target);
            return target;
        }
    }
}
