/*
 * Shows advertisements of a kind when available, and a live popup for a game pod, both
 * asynchronously.
 */
using Formula.Data.Game;
using ZalvoMex.Core.Enums;
using System.Threading.Tasks;

namespace ZalvoMex.Services
{
    public interface IAdvertisementService
    {
        Task ShowWhenAvailableAsync(AdvertisementKinds advertisementKinds);

        Task ShowPurpleLivePopupAsync(GamePods gamePod);
    }
}
