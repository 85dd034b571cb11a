/*
 * Asks whether a game id is purchased, for its package info, and for the configs of purchased
 * games. GamePurchaseService throws NotSupportedException for all three.
 */
using System.Threading.Tasks;
using Formula.Data.Game;
using System.Collections.Generic;
using Formula.Services.Platform.Data;

namespace ZalvoMex.Services
{
    public interface IGamePurchaseService
    {
        Task<bool> GetIsPurchaseAsync(string gameId);
        Task<UserGamePackageInfo> GetGamePackageInfoAsync(string gameId);
        Task<IEnumerable<IGameConfig>> GetPurchaseGameConfigsAsync();
    }
}
