/*
 * Fetches the new-article state of one community board through an injected ApiGate. It builds the
 * request path from the board alias and returns the deserialized reply. The constructor rejects a
 * null gate.
 */
using Formula.Services.Platform.Data;
using System;
using System.Threading.Tasks;

namespace Formula.Services.Platform.Services
{
    public class NewPostInquiryApiService : INewPostInquiryApiService
    {
        private readonly ApiGate _apiGate;

        public NewPostInquiryApiService(ApiGate apiGate)
        {
            this._apiGate = apiGate ?? throw new ArgumentNullException(nameof(apiGate));
        }

        /// <summary>
        /// string.Format puts the alias in place of {0}, so alias "news" yields
        /// /purple/v1.0/community/news/new.
        /// </summary>
        private const string GetNewArticleUri = "/purple/v1.0/community/{0}/new";
        public async Task<NewArticleResponse> GetNewArticleAsync(string boardAlias)
        {
            try
            {
                return await _apiGate.GetAsync<NewArticleResponse>(
                    string.Format(GetNewArticleUri, boardAlias), null, null)
                    .ConfigureAwait(false);
            }
            catch (Exception)
            {
                // Any exception from the request or from deserialization ends here, so callers get
                // null instead of an error and must check for it.
                return null;
            }
        }
    }
}
