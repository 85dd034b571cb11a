using ZalvoMex.Services.GameJobs;

namespace ZalvoMex.Services.Presenters
{
    /// <summary>
    /// The <see cref="PresenterServiceProvider"/> class.
    /// </summary>
    public class PresenterServiceProvider : IPresenterServiceProvider
    {
        /// <summary>
        /// Sends events to presenters obtained from the manager.
        /// </summary>
        private readonly IPresenterManager _presenterManager;
    }
}
