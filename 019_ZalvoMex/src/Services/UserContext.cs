/*
 * Static holder of the signed-in main user. Initialize hands it the setting context and log
 * handler. LoadAsync runs under an async lock: it sets the user, loads or clears that user's
 * settings and sets IsLoaded. It then raises MainUserUpdated outside the lock, with a null sender.
 */
using System;
using System.Collections.ObjectModel;
using System.Reactive.Linq;

using Formula.Core;
using Formula.Core.Extensions;
using Formula.Core.Handlers;
using Formula.Domain;
using Formula.Services.Log.Handlers;
using Formula.View.Core;

using ZalvoMex.Events;
using ZalvoMex.Models;
using ZalvoMex.Services.SignIn;
using ZalvoMex.Services.Game;
using ZalvoMex.Models.GameUsers;
using ZalvoMex.Exceptions;

namespace ZalvoMex.Services
{
    public static class UserContext
    {
        static IActivationProcessor<MainUser> _processor;
        
        /// <summary>
        /// Makes overlapping LoadAsync calls run one after another, so the user and its settings
        /// change together.
        /// </summary>
        private static readonly AsyncLock _asyncLock = new AsyncLock();
        static IAppServiceContainer _appServiceContainer;
        static ISubUserInfoService _subUserInfoService;
        static IUserSettingContext _userSettingContext;
        static IAppConfigurationService _appConfigurationService;
        static IGameContext _gameContext;
        static ILogHandler _logHandler;
        static ICorePropertyHandler _corePropertyHandler;

        /// <summary>
        /// Nothing checks IsInitialized before LoadAsync; without Initialize, the null-conditional
        /// calls there skip the settings and the log.
        /// </summary>
        public static bool IsInitialized { get; private set; } = false;
        public static bool IsLoaded { get; private set; } = false;
        private static MainUser _mainUser;
        private static ObservableCollection<SubUser> _subUsers;
        public static event EventHandler<MainUserUpdatedEventArgs> MainUserUpdated;

        /// <summary>
        /// The signed-in main user, or null before sign-in.
        /// </summary>
        public static MainUser MainUser => _mainUser;

        /// <summary>
        /// The services loading a user works with, set once the container is built.
        /// </summary>
        public static void Initialize(IUserSettingContext userSettingContext, ILogHandler logHandler)
        {
            _userSettingContext = userSettingContext;
            _logHandler = logHandler;
            IsInitialized = true;
        }

        /// <summary>
        /// Takes the user just signed in (null after sign-out) and loads that user's settings.
        /// </summary>
        public static async System.Threading.Tasks.Task LoadAsync(MainUser mainUser)
        {
            using (await _asyncLock.LockAsync().ConfigureAwait(false))
            {
                _mainUser = mainUser;
                // Settings load only when the user has Info; a user without Info clears them yet
                // still counts as loaded.
                if (mainUser?.Info != null)
                    _userSettingContext?.LoadSetting(mainUser.Info.UserId);
                else
                    _userSettingContext?.Clear();
                // IsLoaded follows whether a user is set, not whether settings were found.
                IsLoaded = mainUser != null;
                _logHandler?.WriteLog($"[UserContext] main user loaded: {IsLoaded}");
            }

            // Raised after the lock is released, so a handler can call LoadAsync again without
            // waiting on itself.
            MainUserUpdated?.Invoke(null, new MainUserUpdatedEventArgs());
        }
    }
}
