// Stand-in for the bSDD web API, which can't be reached from here. It answers the two requests
// that Guideline.bSDD.BsddClient makes from one domain's data file: the domain with its list of
// classifications, and one classification with its properties, each found by the query's
// namespaceUri. Anything else answers 404.
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading.Tasks;

namespace BsddServer
{
    public sealed class BsddStandInServer : IDisposable
    {
        private readonly JsonObject domain;
        private readonly HttpListener listener = new HttpListener();

        /// <param name="dataFile">The domain in the API's JSON shape, with its classifications in full.</param>
        public BsddStandInServer(string dataFile)
        {
            domain = JsonNode.Parse(File.ReadAllText(dataFile)).AsObject();
        }

        public string Url { get; private set; }

        /// <summary>
        /// Serves on the given URL, or on a free loopback port when none is given.
        /// </summary>
        public string Start(string url = null)
        {
            Url = url ?? $"http://127.0.0.1:{FreePort()}/";
            listener.Prefixes.Add(Url);
            listener.Start();
            _ = Task.Run(ServeAsync);
            return Url;
        }

        private static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        private async Task ServeAsync()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = await listener.GetContextAsync();
                }
                catch (Exception) when (!listener.IsListening)
                {
                    return;
                }

                var answer = Answer(context.Request.Url.AbsolutePath.TrimEnd('/'), context.Request.QueryString["namespaceUri"]);
                context.Response.StatusCode = answer == null ? 404 : 200;
                context.Response.ContentType = "application/json";
                var body = Encoding.UTF8.GetBytes(answer?.ToJsonString() ?? "{\"message\":\"Not found\"}");
                await context.Response.OutputStream.WriteAsync(body);
                context.Response.Close();
            }
        }

        private JsonNode Answer(string path, string namespaceUri)
        {
            var classifications = domain["classifications"].AsArray();
            if (path.Equals("/api/Domain/v3/Classifications", StringComparison.OrdinalIgnoreCase))
            {
                if ((string)domain["namespaceUri"] != namespaceUri)
                {
                    return null;
                }

                var answer = domain.DeepClone().AsObject();
                answer["classifications"] = new JsonArray(classifications
                    .Select(c => (JsonNode)new JsonObject { ["namespaceUri"] = c["namespaceUri"].DeepClone(), ["name"] = c["name"].DeepClone() })
                    .ToArray());
                return answer;
            }

            if (path.Equals("/api/Classification/v4", StringComparison.OrdinalIgnoreCase))
            {
                return classifications.FirstOrDefault(c => (string)c["namespaceUri"] == namespaceUri)?.DeepClone();
            }

            return null;
        }

        public void Dispose()
        {
            listener.Close();
        }
    }
}
