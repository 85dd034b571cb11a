/*
 * The install processor chosen for GameInstallerType.OutLink; it accepts any user context without
 * checking it.
 */
using Formula.Data.Game;
using ZalvoMex.Helpers;

namespace ZalvoMex.Services.GameJobs
{
    public class GameOutLinkInstaller : GameProcessorBase<GameInstallContext, GameStateProgress, GameInstallResult>
    {
        private readonly INavigationViewContext _navigationViewContext;

        protected override void ValidateUserContext(GameInstallContext userContext)
        {
        }
    }
}
