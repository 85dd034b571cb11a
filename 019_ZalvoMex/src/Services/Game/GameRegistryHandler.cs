using Formula.Data.Game;
using Formula.Services.Log.Handlers;
using Formula.Services.Platform;
using Microsoft.Win32;
using System.Windows;
using Formula.Services.Platform.Data;

namespace ZalvoMex.Services.Game
{
    /// <summary>
    /// 게임 레지스트리 핸들러
    /// </summary>
    public class GameRegistryHandler
    {
        /// <summary>
        /// 최초 실행 키
        /// </summary>
        private const string IsFirstRun = "IsFirstRun";
    }
}
