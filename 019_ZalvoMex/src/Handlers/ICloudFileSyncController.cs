using System.Threading.Tasks;
using Formula.Data.Game;
using Formula.Services.Platform.Services;

namespace ZalvoMex.Handlers
{
    public interface ICloudFileSyncController
    {
        /// <summary>
        /// Brings the game's local save and its cloud save in step for the user.
        /// </summary>
        Task<CloudFileCompareStatus> SyncAsync(ICloudUserService cloudUserService, GameInfo gameInfo);
    }
}
