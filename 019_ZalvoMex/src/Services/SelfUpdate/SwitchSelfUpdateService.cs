using Formula.Data.Models;
using ZalvoMex.Managers;
using ZalvoMex.Models;
using ZalvoMex.Properties;
using ZalvoMex.Services.Game;

namespace ZalvoMex.Services.SelfUpdate
{
    /// <summary>
    /// 서버 이전 셀프 업데이트 서비스
    /// </summary>
    public class SwitchSelfUpdateService : SelfUpdateServiceBase, ISwitchSelfUpdateService
    {
        /// <summary>
        /// Restarts the launcher after the switch update completes.
        /// </summary>
        private readonly IDalsaNexManager _dalsaNexManager;
        private readonly IGamePlayManager _gamePlayManager;
    }
}
