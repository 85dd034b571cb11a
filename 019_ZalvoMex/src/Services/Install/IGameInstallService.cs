/*
 * Declares the size queries used before an install; NoSize is the value returned when a size
 * cannot be determined.
 */
using Formula.Data.Game;
using Formula.Data.GameServices;
using ZalvoMex.Models;
using System.Threading.Tasks;


namespace ZalvoMex.Services.Install
{
    public interface IGameInstallService
    {
        long NoSize { get; }

        Task<long> GetInstalledFullSizeWithTimeOutAsync(string gameId);

        long GetAvailableDiskSize(string path);
    }
}
