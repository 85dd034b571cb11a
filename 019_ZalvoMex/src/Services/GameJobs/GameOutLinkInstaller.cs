using Formula.Data.Game;
using ZalvoMex.Helpers;
using ZalvoMex.ViewModels.Containers;

namespace ZalvoMex.Services.GameJobs
{
    /// <summary>
    /// Install path that sends the user to an outside link instead of downloading.
    /// </summary>
    public class GameOutLinkInstaller : GameProcessorBase<GameInstallContext, GameStateProgress, GameInstallResult>
    {
        private readonly INavigationViewContext _navigationViewContext;
    }
}
