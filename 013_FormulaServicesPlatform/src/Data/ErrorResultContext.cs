/*
 * Bundles one failed HTTP call (method, host, URI, status, request parameters, response headers
 * and error result) and renders it as labelled text.
 */
using RestSharp;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Formula.Core.Extensions;
using Newtonsoft.Json;

namespace Formula.Services.Platform.Data
{
    public class ErrorResultContext
    {
        /// <summary>
        /// The lists are stored by reference, so later changes to the caller's lists appear in
        /// ToString.
        /// </summary>
        public ErrorResultContext(Method method, string hostAddresses, string uri, int httpStatusCode, IList<Parameter> parameters, IList<Parameter> headers,
            IErrorResult result)
        {
            Method = method;
            HostAddresses = hostAddresses;
            Uri = uri;
            HttpStatusCode = httpStatusCode;
            Parameters = parameters;
            Headers = headers;
            Result = result;
        }

        public Method Method { get; }
        public string HostAddresses { get; }
        public string Uri { get; }
        public int HttpStatusCode { get; }
        public IErrorResult Result { get; }
        public IList<Parameter> Parameters { get; }
        public IList<Parameter> Headers { get; }

        public override string ToString()
        {
            // A null Parameters or Headers prints an empty list. Result is serialized with
            // JsonConvert, so a null Result prints as null.
            var stlMsg = new StringBuilder()
                .AppendBackWhiteSpace($"[{nameof(Method)}]: {Method.ToString()}")
                .AppendBackWhiteSpace("[Uri]: " + Uri)
                .AppendBackWhiteSpace("[HostAddresses]: " + HostAddresses)
                .AppendBackWhiteSpace("[Request Parameters]: " + string.Join(", ", Parameters?.Select(GetParameterToString) ?? Enumerable.Empty<string>()))
                .AppendBackWhiteSpace("[Response Headers]: " + string.Join(", ", Headers?.Select(GetParameterToString) ?? Enumerable.Empty<string>()))
                .AppendBackWhiteSpace($"[Response {nameof(HttpStatusCode)}]: {HttpStatusCode}")
                .AppendBackWhiteSpace("[Response Result]: " + JsonConvert.SerializeObject(Result));

            return stlMsg.ToString();
        }

        private string GetParameterToString(Parameter parameter)
        {
            // Each parameter prints as Name:Value, and the calls above join them with ", ".
            return $"{parameter.Name}:{parameter.Value}";
        }
    }
}
