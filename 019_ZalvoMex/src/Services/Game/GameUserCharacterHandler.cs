using Formula.Data.Game;
using Formula.Data.Models;
using Formula.Services.Log.Handlers;
using Formula.Services.Platform;
using Formula.Services.Platform.Data.Character;
using ZalvoMex.Models.GameUsers;
using PurpleAgentRemote;
using System.Runtime.InteropServices.ComTypes;

namespace ZalvoMex.Services.Game
{
    /// <summary>
    /// 게임 사용자 특성 핸들러
    /// </summary>
    public class GameUserCharacterHandler : IGameUserCharacterHandler
    {
        /// <summary>
        /// 로그 핸들러
        /// </summary>
        private readonly ILogHandler _logHandler;

    }
}
