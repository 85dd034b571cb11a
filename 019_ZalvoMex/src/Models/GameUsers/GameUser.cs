/*
 * Holds one user's state for one game and raises property change notifications so that bound views
 * refresh. The service status is worked out on each read rather than stored. The dimmed state from
 * the real-time play context comes first, then an Unavailable policy status, then the plain status
 * last set. SetPlayingStatus feeds both the playing status and that plain status from one
 * GameServiceStatus value, so the two stay in step.
 */
using System;
using ZalvoMex.Services.Game;
using ZalvoMex.Services.GameService;
using ZalvoMex.Services.SignIn;
using Formula.Data.GameServices;
using Formula.Services.Platform.Services;
using ZalvoMex.PolicyValidator;
using Newtonsoft.Json;
using ReactiveUI;
using Splat;

namespace ZalvoMex.Models.GameUsers
{
    public class GameUser : ReactiveObject
    {
        private readonly object _lock;
        private CloudSyncDisplayStatus _cloudSyncDisplayStatus;
        private DeficientPolicy _deficientPolicy;
        private string _displayServiceStatus;
        private DateTime _executedAt;
        private string _gameId;
        private GameUserCharacter _gameUserCharacter;
        private bool _hasDeficientPolicy;
        private bool _isRunningProcess;
        private bool _isStreaming;
        private GameServiceStatus _serviceStatus;
        /// <summary>
        /// Only its Unavailable value has an effect: ServiceStatusWithPolicy then returns it in
        /// place of _serviceStatus.
        /// </summary>
        private GameServiceStatus _serviceStatusWithPolicy;
        private GamePlayingStatus _playingStatus;
        private IPurpleUser _user;
        private int? _playCount;
        private readonly DateTime _startedAt;

        public GameUser(IPurpleUser user, string gameId)
        {
            this._lock = new object();
            this._user = user;
            this._gameId = gameId;
            // This is local clock time, not UTC, and ExecutedAt returns this value.
            this._startedAt = DateTime.Now;
        }

        public string GameId
        {
            get
            {
                return this._gameId;
            }
        }

        public IPurpleUser User
        {
            get
            {
                return this._user;
            }
        }

        public GameUserCharacter GameUserCharacter
        {
            get
            {
                return this._gameUserCharacter;
            }
            set
            {
                this.RaiseAndSetIfChanged(ref this._gameUserCharacter, value, "GameUserCharacter");
            }
        }

        public GameServiceStatus ServiceStatus
        {
            get
            {
                // The context is resolved through Splat's service locator on every read, so an
                // IRealTimeGamePlayContext must be registered by then; if it is not, GetService
                // gives null and this line throws.
                uint? dimmedState = Locator.Current.GetService<IRealTimeGamePlayContext>().IsNiceChartDimmedUser(this._gameId, this._user);
                GameServiceStatus serviceStatus;
                // Example: null gives the policy-adjusted status. A value of 0 gives Available
                // even when the policy says Unavailable, and any other value, such as 3, gives
                // Unavailable.
                if (dimmedState == null)
                {
                    serviceStatus = this.ServiceStatusWithPolicy;
                }
                else if (dimmedState.Value == 0U)
                {
                    serviceStatus = GameServiceStatus.Available;
                }
                else
                {
                    serviceStatus = GameServiceStatus.Unavailable;
                }
                return serviceStatus;
            }
        }

        private GameServiceStatus ServiceStatusWithPolicy
        {
            get
            {
                GameServiceStatus gameServiceStatus = this._serviceStatusWithPolicy;
                GameServiceStatus serviceStatus;
                // Example: a policy status of Unavailable with a plain status of Playing reads
                // Unavailable; a policy status of Available with a plain status of Playing reads
                // Playing.
                if (gameServiceStatus != GameServiceStatus.Unavailable)
                {
                    serviceStatus = this._serviceStatus;
                }
                else
                {
                    serviceStatus = gameServiceStatus;
                }
                return serviceStatus;
            }
        }

        public DeficientPolicy DeficientPolicy
        {
            get
            {
                return this._deficientPolicy;
            }
            private set
            {
                this.RaiseAndSetIfChanged(ref this._deficientPolicy, value, "DeficientPolicy");
            }
        }

        public int? PlayCount
        {
            get
            {
                return this._playCount;
            }
            set
            {
                this.RaiseAndSetIfChanged(ref this._playCount, value, "PlayCount");
            }
        }

        public bool IsStreaming
        {
            get
            {
                return this._isStreaming;
            }
            set
            {
                this.RaiseAndSetIfChanged(ref this._isStreaming, value, "IsStreaming");
            }
        }

        public GamePlayingStatus PlayingStatus
        {
            get
            {
                return this._playingStatus;
            }
        }

        /// <summary>
        /// Playing and Exiting are play states; any other status ends play. The status itself
        /// becomes the service status.
        /// </summary>
        public void SetPlayingStatus(GameServiceStatus gameServiceStatus)
        {
            // Example: Available and Unavailable both map to None, and Exiting maps to Exiting.
            GamePlayingStatus playingStatus = gameServiceStatus == GameServiceStatus.Playing ? GamePlayingStatus.Playing
                : gameServiceStatus == GameServiceStatus.Exiting ? GamePlayingStatus.Exiting : GamePlayingStatus.None;
            // PlayingStatus is raised only on an actual change, while the service status below is
            // notified on every call.
            this.RaiseAndSetIfChanged(ref this._playingStatus, playingStatus, "PlayingStatus");
            this.SetServiceStatus(gameServiceStatus);
        }

        /// <summary>
        /// Sets the plain service status; the policy and dimmed states still apply when it is read.
        /// </summary>
        public void SetServiceStatus(GameServiceStatus serviceStatus)
        {
            this._serviceStatus = serviceStatus;
            // Raised even when the value is unchanged, so listeners re-read the computed getter,
            // whose result also depends on the dimmed and policy states.
            this.RaisePropertyChanged("ServiceStatus");
        }

        public DateTime ExecutedAt
        {
            get
            {
                // Returns the construction time, which stays fixed because _startedAt is readonly.
                return this._startedAt;
            }
        }
    }
}
