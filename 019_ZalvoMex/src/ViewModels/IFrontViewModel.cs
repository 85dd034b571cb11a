using System.Threading.Tasks;

namespace ZalvoMex.ViewModels
{
    /// <summary>
    ///   FrontViewModel 에 대한 Base Interface 입니다.
    /// </summary>
    public interface IFrontViewModel
    {
        /// <summary>
        /// Lets the caller skip the remaining show steps when this returns false.
        /// </summary>
        Task<bool> CheckIfNeedShowAsync();

        /// <summary>
        /// PreShowAsync, ShowAsync and PostShowAsync are declared as separate awaitable steps, so
        /// an implementation can split its work across them.
        /// </summary>
        Task PreShowAsync();

        Task ShowAsync();

        Task PostShowAsync();

        /// <summary>
        /// Synchronous, unlike the show steps, so closing cannot be awaited.
        /// </summary>
        void Close();
    }
}
