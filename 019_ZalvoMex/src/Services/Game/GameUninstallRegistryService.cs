using Formula.Data.Models;
using Formula.Services.Log.Handlers;
using Microsoft.Win32;
using ZalvoMex.Models;

namespace ZalvoMex.Services.Game
{
    /// <summary>
    /// 게임 언인스톨 레지스터리 서비스
    /// </summary>
    public class GameUninstallRegistryService : IGameUninstallRegistryService
    {
        /// <summary>
        /// 전체 경로 추출 정규식
        /// </summary>
        private const string PathRegex = @"[a-zA-Z]:\\[^""*<>?|]+";

        /// <summary>
        /// 제거 항목 경로
        /// </summary>
        private const string UninstallRegistryPath = "Software\\Microsoft\\Windows\\CurrentVersion\\Uninstall";

    }
}
