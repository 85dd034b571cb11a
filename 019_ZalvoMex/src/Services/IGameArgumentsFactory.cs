/*
 * Builds the GameArgumentsInfo for launching a game from the game user, the game, an auth token
 * and an updated level.
 */
using System.Threading.Tasks;
using ZalvoMex.Models;
using ZalvoMex.Models.GameUsers;

namespace ZalvoMex.Services
{
    public interface IGameArgumentsFactory
    {
        Task<GameArgumentsInfo> CreateAsync(GameUser gameUser, Formula.Data.Models.Game game, string authToken, int updatedLevel);
    }
}
