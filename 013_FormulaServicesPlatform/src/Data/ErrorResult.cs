/*
 * Error payload from the API, mapping the error, product, module, line, text and ban fields from
 * JSON.
 */
using System.Net;
using Newtonsoft.Json;

namespace Formula.Services.Platform.Data
{
    public class ErrorResult
    {
        /// <summary>
        /// Content is excluded from JSON, so code assigns it instead of deserialization.
        /// </summary>
        [JsonIgnore]
        public string Content { get; set; }

        [JsonProperty(PropertyName = "error")]
        public int Error { get; set; }

        [JsonProperty(PropertyName = "product")]
        public int Product { get; set; }

        [JsonProperty(PropertyName = "module")]
        public int Module { get; set; }

        [JsonProperty(PropertyName = "line")]
        public int Line { get; set; }

        [JsonProperty(PropertyName = "text")]
        public string Text { get; set; }

        [JsonProperty(PropertyName = "ban")]
        public Ban Ban { get; set; }

        /// <summary>
        /// StatusCode and ErrorDetail have no JsonProperty and bind under their own property names.
        /// </summary>
        public HttpStatusCode StatusCode { get; set; }

        public ErrorResultDetail ErrorDetail { get; set; }
    }
}
