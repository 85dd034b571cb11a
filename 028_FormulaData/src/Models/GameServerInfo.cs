/*
 * Keeps a parameter name and a game server address and port, all strings, which can only be
 * assigned together through SetGameServerInfo.
 */
namespace Formula.Data.Models
{
    public class GameServerInfo
    {
        private string _paramName;
        private string _gameServerIp;
        private string _gameServerPort;

        public void SetGameServerInfo(string paramName, string gameServerIp, string gameServerPort)
        {
            _paramName = paramName;
            _gameServerIp = gameServerIp;
            _gameServerPort = gameServerPort;
        }
    }
}
