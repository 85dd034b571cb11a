/*
 * An IManager of IUpdateStatusContext that also stores a game service status per game id.
 */
using ZalvoMex.Managers;
using ZalvoMex.Models;
using ZalvoMex.Services.Game;

namespace ZalvoMex.Services
{
    public interface IProgressContextManager : IManager<IUpdateStatusContext>
    {
        void SetGameServiceStatusInfo(string gameId, GameServiceStatusInfo statusInfo);
    }
}
