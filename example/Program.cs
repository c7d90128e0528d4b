/*
 * Command-line driver that picks an importer by the first argument and imports into an IGuideline.
 * It then writes the guideline to the JSON output path and reads it back through
 * GuidelineReaderWriter to print counts and mapping names. Exit code 0 means success, 1 a failed
 * import and 2 bad arguments.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using Guideline.Bimq.Importer;
using Guideline.bSDD;
using Guideline.bSDD.Importer;
using Guideline.GalvoLix.Importer;
using Guideline.IDS.Importer;
using Guideline.Model.Model;
using GuidelineModelIO;

namespace Guideline.Example
{
    /// <summary>
    /// Does what the editor's import and save commands do: runs an importer, writes the guideline
    /// as JSON, reads it back and prints what it holds.
    /// </summary>
    public static class Program
    {
        public static async Task<int> Main(string[] args)
        {
            if (args.Length < 3)
            {
                Console.WriteLine("usage: <galvolix|bimq|ids|bsdd> <file, or bSDD domain URI> <output.json> [classification parameter]");
                return 2;
            }

            var output = Path.GetFullPath(args[2]);
            // Without a fourth argument the classification parameter defaults to "Modell"; the
            // bimq case ignores it and passes an empty string.
            var classificationParameter = args.Length > 3 ? args[3] : "Modell";
            IGuideline guideline;
            switch (args[0])
            {
                case "galvolix":
                    guideline = new GalvoLixImporter().ImportGuideline(Path.GetFullPath(args[1]), classificationParameter);
                    break;
                case "bimq":
                    guideline = new BimqImporter().ImportGuideline(Path.GetFullPath(args[1]), "");
                    break;
                case "ids":
                    guideline = new IdsImporter().ImportGuideline(Path.GetFullPath(args[1]), classificationParameter);
                    break;
                case "bsdd":
                    // BsddClient takes its address from BSDD_API_URL when that is set.
                    var importer = new BssdImporterApi(new BsddClient(new HttpClient()));
                    importer.ProgressChanged += (sender, status) => Console.WriteLine(status);
                    // The importer writes its shared-parameter file into the output's folder; an
                    // HTTP failure throws out of Main rather than reaching the null check below.
                    guideline = await importer.ImportGuidelineFromWebAsync(args[1], Path.GetDirectoryName(output), classificationParameter);
                    break;
                default:
                    Console.WriteLine($"Unknown importer '{args[0]}'.");
                    return 2;
            }

            // The file importers signal a missing or foreign input file by returning null, as the
            // BIMQ tests show, so this is their failure path.
            if (guideline == null)
            {
                Console.WriteLine("Import failed. Please check the input file.");
                return 1;
            }

            var io = new GuidelineReaderWriter();
            io.GuidelineWrite(guideline, output);
            // The counts below come from the reread copy, so they show what the JSON file actually
            // holds.
            var read = io.GuidelineRead(output);

            Console.WriteLine($"Wrote and read back {output}");
            Console.WriteLine($"classifications: {read.Domain.Classifications.Count}");
            Console.WriteLine($"properties: {read.Domain.Properties.Count}");
            Console.WriteLine($"property sets: {read.Domain.PropertySets.Count}");
            Console.WriteLine($"mappings: {read.Mappings.Count}");
            foreach (var mapping in read.Mappings)
            {
                Console.WriteLine("  " + mapping.GetName());
            }

            return 0;
        }
    }
}
