using ZalvoMex.Models;
using ZalvoMex.Services;

namespace ZalvoMex.Handlers
{
    /// <summary>
    /// Each game's setting, kept by the setting service under the game's id.
    /// </summary>
    public class GameSettingHandler
    {
        private readonly AppSettingService _appSettingService;

        public GameSettingHandler(AppSettingService appSettingService)
        {
            _appSettingService = appSettingService;
        }

        /// <summary>
        /// The game's setting (a fresh one when none is stored); each change to it is saved.
        /// </summary>
        public GameSetting GetGameSetting(string gameId)
        {
            var setting = _appSettingService.GetSetting<GameSetting>(gameId);
            setting.GameId = gameId;
            return setting;
        }

        public void SaveGameSetting(GameSetting setting) => _appSettingService.SaveSetting(setting.GameId, setting);
    }
}
