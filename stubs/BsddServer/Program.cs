// Stand-in for the bSDD web API: serves a domain data file on the URL given as first argument.
//   dotnet run --project stubs/BsddServer -- http://127.0.0.1:5080/ [domain.json]
using System;
using System.IO;
using System.Threading;

namespace BsddServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            var url = args.Length > 0 ? args[0] : "http://127.0.0.1:5080/";
            var dataFile = args.Length > 1 ? args[1] : Path.Combine(AppContext.BaseDirectory, "domain.json");

            using (var server = new BsddStandInServer(dataFile))
            {
                Console.WriteLine($"bSDD stand-in serving {dataFile} on {server.Start(url)}; Ctrl+C stops it.");
                Thread.Sleep(Timeout.Infinite);
            }
        }
    }
}
