/*
 * Reads content from the conti-view endpoint, always under the fixed service alias DalsaNex.
 * GetContentsAsync fetches one localized item and GetGroupContentsAsync fetches every item of a
 * group. Both go through GetContiContent, which turns the JSON string held in each reply into the
 * caller's type T. Unlike the other services here, blank arguments throw instead of giving an
 * empty result.
 */
using Formula.Services.Core;
using Formula.Services.Core.Extensions;
using Formula.Services.Platform.Data.Contents;
using Newtonsoft.Json;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace Formula.Services.Platform.Services
{
    public class ContiApiService : IContiApiService
    {
        private const string BaseUri = "/conti-view/v1.0/contents";

        private const string DalsaNexAlias = "DalsaNex";

        private readonly ApiGate _apiGate;

        public ContiApiService(ApiGate apiGate)
        {
            _apiGate = apiGate ?? throw new ArgumentNullException(nameof(apiGate));
        }

        public async Task<ContiContents<T>> GetContentsAsync<T>(string alias, string languageCode) where T : class
        {
            if (string.IsNullOrEmpty(alias))
            {
                throw new ArgumentException($"'{nameof(alias)}' cannot be null or empty.", nameof(alias));
            }

            if (string.IsNullOrEmpty(languageCode))
            {
                throw new ArgumentException($"'{nameof(languageCode)}' cannot be null or empty.", nameof(languageCode));
            }

            // The service alias is always DalsaNex. For example, alias "notice" with "en"
            // gives /conti-view/v1.0/contents/DalsaNex/notice?lang=en.
            var uri = GetContentsUri(DalsaNexAlias, alias, languageCode);
            // A null reply reaches GetContiContent, which then returns null rather than throwing.
            var result = await _apiGate.GetAsync<ContiData>(uri).ConfigureAwait(false);
            return GetContiContent<T>(result);
        }

        /// <summary>
        /// The group request carries no language, so each item's AcceptLanguage comes from the
        /// reply itself.
        /// </summary>
        public async Task<IEnumerable<ContiContents<T>>> GetGroupContentsAsync<T>(string alias) where T : class
        {
            if (string.IsNullOrEmpty(alias))
            {
                throw new ArgumentException($"'{nameof(alias)}' cannot be null or empty.", nameof(alias));
            }

            // For alias "banners" this gives /conti-view/v1.0/contents/DalsaNex/group/banners.
            var uri = GetGroupContentsUri(DalsaNexAlias, alias);
            var datas = await _apiGate.GetAsync<List<ContiData>>(uri).ConfigureAwait(false);

            // A null or empty list gives null, not an empty collection, so callers must check for
            // null.
            if (datas?.Any() != true)
            {
                return null;
            }

            // The list is materialized here, and any null entry in the reply becomes a null item
            // in it.
            return datas.Select(GetContiContent<T>).ToList();
        }

        private ContiContents<T> GetContiContent<T>(ContiData contiData) where T : class
        {
            if (contiData == null)
            {
                return null;
            }

            // Data stays null when no JSON string is present; a malformed string makes JsonConvert
            // throw out of the public method.
            T deserializedData = contiData.DomAttribute?.JsonData != null
                ? JsonConvert.DeserializeObject<T>(contiData.DomAttribute.JsonData)
                : default;

            return new ContiContents<T>
            {
                AcceptLanguage = contiData.AcceptLanguage,
                Data = deserializedData,
            };
        }

        private string GetContentsUri(string serviceAlias, string contentsAlias, string languageCode)
        {
            // The segments and the language are joined without URL encoding.
            return BaseUri + "/" + serviceAlias + "/" + contentsAlias + "?lang=" + languageCode;
        }

        private string GetGroupContentsUri(string serviceAlias, string groupAlias)
        {
            return BaseUri + "/" + serviceAlias + "/group/" + groupAlias;
        }
    }
}
