/*
 * Runs the promotion for one game id, asynchronously.
 */
using System.Threading.Tasks;

namespace ZalvoMex.Services
{
    public interface IPromotionService
    {
        Task ExecuteAsync(string gameId);
    }
}
