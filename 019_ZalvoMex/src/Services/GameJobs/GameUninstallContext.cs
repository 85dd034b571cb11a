/*
 * Uninstall context holding the game, whether removal is forced, and a user name. GameUninstaller
 * reads Forcedly in its Initialize.
 */
using Formula.Data.Models;

namespace ZalvoMex.Services.GameJobs
{
    public class GameUninstallContext : GameJobContext
    {
        private readonly bool _forcedly;

        private readonly string _userName;

        public GameUninstallContext(Formula.Data.Models.Game game, bool forcedly, string userName) : base(game)
        {
            _forcedly = forcedly;
            _userName = userName;
        }

        public bool Forcedly => _forcedly;
    }
}
