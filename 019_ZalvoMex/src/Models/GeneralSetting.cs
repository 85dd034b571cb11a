/*
 * App-wide user settings: language, window and game-start behaviors, install path, cache and
 * storage clearing, autorun options, a shortcut key and an overlay flag. Being a SettingObject,
 * every property that actually changes raises SettingChanged with its name, so listeners can react
 * to one setting at a time.
 */
using Formula.Services.ThirdPartySignIn;
using ReactiveUI;

using ZalvoMex.Services.Game;
using ZalvoMex.Properties;
using Formula.Services.Platform;
using Formula.Data.Game;
using Formula.Updaters;

using Formula.Domain;

using Newtonsoft.Json;

namespace ZalvoMex.Models
{
    public class GeneralSetting : SettingObject
    {
        private AppLanguage _appLanguage;
        private bool _cancelUpdatingGame;
        private CloseButtonAppBehavior _closeButtonAppBehavior;
        private EndGameAppBehavior _endGameAppBehavior;
        private string _gameInstallPath;
        private bool _needClearCache;
        private bool _needClearStorage;
        private bool _runPurpleOn;
        private string _shortcutBossKey;
        private StartGameAppBehavior _startGameAppBehavior;
        private bool _useAutoRun;
        private bool _useAutoRunGame;
        private bool _useInGameOverlay;

        /// <summary>
        /// A change of language is reported as "AppLanguage" to SettingChanged listeners.
        /// </summary>
        public AppLanguage AppLanguage
        {
            get => _appLanguage;
            set => this.RaiseAndSetIfChanged(ref _appLanguage, value);
        }

        /// <summary>
        /// What the app does when a game starts. It is reported only when the chosen behavior
        /// changes.
        /// </summary>
        public StartGameAppBehavior StartGameAppBehavior
        {
            get => _startGameAppBehavior;
            set => this.RaiseAndSetIfChanged(ref _startGameAppBehavior, value);
        }

        /// <summary>
        /// Remote play's agent starts by itself; the proxy is told of each change
        /// (PurpleOnAutoRunChangedHandler).
        /// </summary>
        public bool RunPurpleOn
        {
            get => _runPurpleOn;
            set => this.RaiseAndSetIfChanged(ref _runPurpleOn, value);
        }
    }
}
