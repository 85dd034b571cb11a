/*
 * Builds RestSharp requests fluently. Each static entry point fixes an HTTP method and a JSON
 * content type. RestBuilder wraps one RestRequest that Header, Body and Parameter change in place
 * before Build hands it out. Every chained call returns the same builder, so the only order that
 * matters is the one RestSharp itself applies to headers and parameters.
 */
using System;
using Newtonsoft.Json;
using RestSharp;

namespace Formula.Services.Core.Extensions
{
    public static class JsonRequestBuilder
    {
        public static RestBuilder Get(string url)
        {
            return new RestBuilder(url, Method.Get, "application/json");
        }

        public static RestBuilder Head(string url)
        {
            return new RestBuilder(url, Method.Head, "application/json");
        }

        public static RestBuilder Post(string url)
        {
            return new RestBuilder(url, Method.Post, "application/json");
        }

        public static RestBuilder Put(string url)
        {
            return new RestBuilder(url, Method.Put, "application/json");
        }

        public static RestBuilder Patch(string url)
        {
            return new RestBuilder(url, Method.Patch, "application/json");
        }

        public static RestBuilder Delete(string url)
        {
            return new RestBuilder(url, Method.Delete, "application/json");
        }
    }

    public class RestBuilder
    {
        private readonly RestRequest _request;

        public RestBuilder(string url, Method method, string contentType = "application/json")
        {
            if (url == null)
            {
                throw new ArgumentNullException(nameof(url));
            }

            _request = new RestRequest(url, method);

            // GET is the only method that skips the Content-Type header; HEAD, DELETE and the rest
            // all get it, so Head(url) still sends application/json.
            if (method != Method.Get)
            {
                _request.AddHeader("Content-Type", contentType);
            }
        }

        public RestBuilder Header(string parameter, string value)
        {
            _request.AddHeader(parameter, value);
            return this;
        }

        public RestBuilder Body(object body)
        {
            _request.AddJsonBody(body);
            return this;
        }

        public RestBuilder Parameter(string name, string value)
        {
            _request.AddParameter(name, value);
            return this;
        }

        /// <summary>
        /// Returns the wrapped request itself rather than a copy, so calling Header or Body after
        /// Build still changes the request already handed out.
        /// </summary>
        public RestRequest Build()
        {
            return _request;
        }
    }
}
