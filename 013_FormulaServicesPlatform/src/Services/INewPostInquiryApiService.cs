/*
 * Declares the async contract for asking whether a board has new articles.
 */
using Formula.Services.Platform.Data;
using System.Threading.Tasks;

namespace Formula.Services.Platform.Services
{
    public interface INewPostInquiryApiService
    {
        Task<NewArticleResponse> GetNewArticleAsync(string boardAlias);
    }
}
