/*
 * Reports whether a new notice exists, and marks the post of a menu id as read.
 */
using System.Threading.Tasks;

namespace ZalvoMex.Services
{
    public interface INewPostInquiryService
    {
        Task<bool> GetHasNewNoticeAsync();

        void ReadNewPost(string menuId);
    }
}
