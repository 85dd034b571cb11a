/*
 * Holds a game info service and a manager reload handler, both fixed at construction because the
 * fields are readonly.
 */
using ZalvoMex.Managers;
using ZalvoMex.Services.Game;

namespace ZalvoMex.Managers
{
    public class PurpleDataManagerFactory
    {
        private readonly ZalvoMex.Services.Game.IGameInfoService _gameInfoService;
        private readonly IManagerReloadHandler _managerReloadHandler;
    }
}
