/*
 * Per-game user settings: the game id, language choices, region, play mode and several on-off
 * options. Because the class derives from SettingObject, each property whose value really changes
 * also raises SettingChanged with its name.
 */
using System.Collections.Generic;
using Formula.Data.GameServices;
using Formula.Domain;
using ZalvoMex.Models;
using Newtonsoft.Json;
using ReactiveUI;
using ReactiveUI.Legacy;

namespace ZalvoMex.Models
{
    public class GameSetting : SettingObject
    {
        private string _gameId;
        private IEnumerable<AppLanguage> _textLanguages;
        private IEnumerable<AppLanguage> _voiceLanguages;
        private GameLanguage _gameLanguage;
        private GameRegion _gameRegion;
        private bool _isAutoUpdate;
        private bool _isCloudSaveOn;
        private bool _isNewsAlarm;
        private GamePlayMode _gamePlayMode;
        private bool _isInitialized;

        /// <summary>
        /// Changing the id is reported like any other setting.
        /// </summary>
        public string GameId
        {
            get => _gameId;
            set => this.RaiseAndSetIfChanged(ref _gameId, value);
        }

        /// <summary>
        /// Assigning the current value again raises neither PropertyChanged nor SettingChanged.
        /// </summary>
        public bool IsAutoUpdate
        {
            get => _isAutoUpdate;
            set => this.RaiseAndSetIfChanged(ref _isAutoUpdate, value);
        }

        /// <summary>
        /// Each actual flip of this flag reaches SettingChanged listeners as "IsCloudSaveOn".
        /// </summary>
        public bool IsCloudSaveOn
        {
            get => _isCloudSaveOn;
            set => this.RaiseAndSetIfChanged(ref _isCloudSaveOn, value);
        }

        /// <summary>
        /// Each actual flip of this flag reaches SettingChanged listeners as "IsNewsAlarm".
        /// </summary>
        public bool IsNewsAlarm
        {
            get => _isNewsAlarm;
            set => this.RaiseAndSetIfChanged(ref _isNewsAlarm, value);
        }
    }
}
