/*
 * Holds a game server and a request type for one update.
 */
namespace ZalvoMex.Models
{
    internal class GameUpdateInfo
    {
        private string _gameServer;
        private UpdateRequestType _requestType;
    }
}
