using Formula.Data.GameServices;
using ZalvoMex.Models;
using ZalvoMex.Models.GameUsers;

namespace ZalvoMex.Services.Game
{
    /// <summary>
    /// 게임 사용자 상태 핸들러
    /// </summary>
    public class GameUserStateHandler : IGameUserStateHandler
    {
        /// <summary>
        /// 게임 사용자 컨텍스트
        /// </summary>
        private readonly IGameUserContext _gameUserContext;
    }
}
