/*
 * Sends multiplay pre-order info for a game pod, asynchronously.
 */
using System.Threading.Tasks;
using Formula.Data.Game;

namespace ZalvoMex.Services
{
    public interface IGamePreOrderService
    {
        Task SendPreOrderMultiPlayInfoAsync(GamePods gamePod);
    }
}
