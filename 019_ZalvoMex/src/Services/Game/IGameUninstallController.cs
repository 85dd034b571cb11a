using ZalvoMex.Models;
using System.Threading.Tasks;

namespace ZalvoMex.Services.Game
{
    /// <summary>
    /// 게임 언인스톨을 파마리터로 실행하고 제거하는 컨트롤러
    /// </summary>
    public interface IGameUninstallController
    {
        /// <summary>
        /// 이오스 게임 언인스톨
        /// </summary>
        Task UninstallEosGameAsync(Formula.Data.Game.GamePods gamePod);

        /// <summary>
        /// 이오스 게임 언인스톨
        /// </summary>
        Task UninstallEosGameAsync(string gameId);
    }
}
