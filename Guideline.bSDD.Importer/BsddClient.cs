using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace Guideline.bSDD
{
    /// <summary>
    /// Client of the bSDD REST API, with the requests that the bSDD importer makes.
    /// </summary>
    public class BsddClient
    {
        private static readonly JsonSerializerSettings settings = new JsonSerializerSettings
        {
            ContractResolver = new CamelCasePropertyNamesContractResolver()
        };

        private readonly HttpClient _httpClient;

        public BsddClient(HttpClient httpClient)
        {
            _httpClient = httpClient;
        }

        /// <summary>
        /// The BSDD_API_URL environment variable, when set, points the client at another server.
        /// </summary>
        public string BaseUrl { get; set; } = Environment.GetEnvironmentVariable("BSDD_API_URL") ?? "https://api.bsdd.buildingsmart.org/";

        /// <summary>
        /// The domain with the list of its classifications.
        /// </summary>
        public Task<DomainContract> ClassificationsAsync(string namespaceUri, bool? useNestedClassifications, string languageCode)
        {
            return GetAsync<DomainContract>("api/Domain/v3/Classifications",
                ("namespaceUri", namespaceUri), ("useNestedClassifications", Format(useNestedClassifications)), ("languageCode", languageCode));
        }

        /// <summary>
        /// One classification with its properties.
        /// </summary>
        public Task<ClassificationContract> ClassificationAsync(string namespaceUri, bool? includeChildClassificationReferences, string languageCode)
        {
            return GetAsync<ClassificationContract>("api/Classification/v4",
                ("namespaceUri", namespaceUri), ("includeChildClassificationReferences", Format(includeChildClassificationReferences)), ("languageCode", languageCode));
        }

        private static string Format(bool? value)
        {
            return value?.ToString().ToLowerInvariant();
        }

        /// <summary>
        /// Query parameters left null are left out; a response that is not a success throws
        /// HttpRequestException.
        /// </summary>
        private async Task<T> GetAsync<T>(string path, params (string Name, string Value)[] query)
        {
            var url = BaseUrl.TrimEnd('/') + "/" + path + "?" + string.Join("&",
                query.Where(q => q.Value != null).Select(q => q.Name + "=" + Uri.EscapeDataString(q.Value)));

            using (var response = await _httpClient.GetAsync(url).ConfigureAwait(false))
            {
                response.EnsureSuccessStatusCode();
                var json = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                return JsonConvert.DeserializeObject<T>(json, settings);
            }
        }
    }

    /// <summary>
    /// A domain and its classifications.
    /// </summary>
    public class DomainContract
    {
        public string NamespaceUri { get; set; }
        public string Name { get; set; }
        public string Version { get; set; }
        public string Status { get; set; }
        public string DefaultLanguageCode { get; set; }
        public ICollection<ClassificationReferenceContract> Classifications { get; set; }
    }

    /// <summary>
    /// A classification as listed by its domain.
    /// </summary>
    public class ClassificationReferenceContract
    {
        public string NamespaceUri { get; set; }
        public string Name { get; set; }
    }

    /// <summary>
    /// A classification with its properties.
    /// </summary>
    public class ClassificationContract
    {
        public string NamespaceUri { get; set; }
        public string Name { get; set; }
        public string Definition { get; set; }
        public string Status { get; set; }
        public int? VersionNumber { get; set; }
        public ClassificationReferenceContract ParentClassificationReference { get; set; }
        public ICollection<ClassificationPropertyContract> ClassificationProperties { get; set; }
    }

    /// <summary>
    /// A property of a classification.
    /// </summary>
    public class ClassificationPropertyContract
    {
        public string Name { get; set; }
        public string PropertyNamespaceUri { get; set; }
        public string PropertySet { get; set; }
        public string DataType { get; set; }
        public string Description { get; set; }
        public string PredefinedValue { get; set; }
        public string PropertyStatus { get; set; }
        public bool? IsWritable { get; set; }
        public bool? IsRequired { get; set; }
        public double? MinInclusive { get; set; }
        public double? MinExclusive { get; set; }
        public double? MaxInclusive { get; set; }
        public double? MaxExclusive { get; set; }
        public ICollection<AllowedValue> AllowedValues { get; set; }
    }

    /// <summary>
    /// A value that a classification allows for a property.
    /// </summary>
    public class AllowedValue
    {
        public string NamespaceUri { get; set; }
        public string Value { get; set; }
    }
}
