/*
 * Turns a response's JSON content into a typed object, and gives a fresh instance when the content
 * is empty or missing.
 */
using System;
using Newtonsoft.Json;
using RestSharp;

namespace Formula.Services.Core.Extensions
{
    public static class RestResponseExtensions
    {
        public static T Deserialize<T>(this RestResponse response)
        where T : new()
        {
            if (!string.IsNullOrEmpty(response?.Content))
            {
                return JsonConvert.DeserializeObject<T>(response.Content);
            }

            return Activator.CreateInstance<T>();
        }

        public static T DeserializeOrDefault<T>(this RestResponse response)
        where T : new()
        {
            // A null response still yields new T from Deserialize; only a throw, such as on
            // malformed JSON, gives default(T), which is null for classes.
            try
            {
                return response.Deserialize<T>();
            }
            catch (Exception)
            {
                return default(T);
            }
        }
    }
}
