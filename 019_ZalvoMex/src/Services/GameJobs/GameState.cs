/*
 * A game state class holding a game service status and an ok flag.
 */
using Formula.Data;
using Formula.Data.GameServices;
using ZalvoMex.Models;
using ZalvoMex.Models.GameUsers;

namespace ZalvoMex.Services.GameJobs
{
    public class GameState
    {
        private GameServiceStatus _gameServiceStatus;
        private bool _isOk;
    }
}
