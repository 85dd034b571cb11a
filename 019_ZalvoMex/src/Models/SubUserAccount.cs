/*
 * Wraps a sub-user and keeps two derived flags in step. IsAvailable comes from the sub-user's
 * signed-in state, and IsStreaming comes from the streaming monitor's user ids. CanRegister is
 * recomputed as available and not streaming each time either input is refreshed. The constructor
 * reads both inputs once, so later streaming changes arrive only through UpdateIsStreaming.
 */
using System;
using System.Reactive.Linq;
using ZalvoMex.Managers;
using ZalvoMex.Models.GameUsers;
using ZalvoMex.Services.Game;
using ZalvoMex.Services.GameService;
using ZalvoMex.Services.SignIn;
using ReactiveUI;
using System.Collections.Generic;
using System.Linq;

namespace ZalvoMex.Models
{
    public partial class SubUserAccount : ReactiveObject
    {
        private bool _isChecked;
        private bool _isStreaming;
        private bool _isAvailable;
        private bool _canRegister;
        private readonly SubUser _subUser;
        private string _message;

        public SubUserAccount(SubUser subUser)
        {
            this._message = null;
            // Checked before the sub-user is used, so this constructor never stores a null
            // sub-user.
            if (subUser == null)
            {
                throw new ArgumentNullException(nameof(subUser));
            }
            this._subUser = subUser;
            // Order matters for the interim value only. UpdateAvailability computes CanRegister
            // while IsStreaming is still false, and the next call recomputes it with both values
            // known.
            this.UpdateAvailability(this._subUser);
            // Reads the singleton monitor's current list, so that instance must exist at
            // construction.
            this.UpdateIsStreaming(Singleton<GameStreamingMonitor>.Instance.StreamingUsers);
        }

        public SubUser SubUser => this._subUser;

        /// <summary>
        /// Whether the sub-user plays the page's game.
        /// </summary>
        public bool IsChecked
        {
            get => this._isChecked;
            set => this.RaiseAndSetIfChanged(ref this._isChecked, value);
        }

        public bool IsAvailable
        {
            get => this._isAvailable;
            private set => this.RaiseAndSetIfChanged(ref this._isAvailable, value);
        }

        public bool IsStreaming
        {
            get => this._isStreaming;
            private set => this.RaiseAndSetIfChanged(ref this._isStreaming, value);
        }

        /// <summary>
        /// Only a signed-in sub-user that is not streaming can be registered for play.
        /// </summary>
        public bool CanRegister
        {
            get => this._canRegister;
            private set => this.RaiseAndSetIfChanged(ref this._canRegister, value);
        }

        /// <summary>
        /// Marks the sub-user as streaming when its user id is in the monitor's list.
        /// </summary>
        public void UpdateIsStreaming(IEnumerable<string> streamingUsers)
        {
            // A sub-user with no Info passes null to Contains, so it counts as streaming only if
            // the list holds a null entry.
            this.IsStreaming = streamingUsers.Contains(this._subUser.Info?.UserId);
            // Example: signed in and streaming gives false, signed in and not streaming gives
            // true, and signed out gives false.
            this.CanRegister = this.IsAvailable && !this.IsStreaming;
        }

        private void UpdateAvailability(SubUser subUser)
        {
            this.IsAvailable = subUser.IsLogged;
            this.CanRegister = this.IsAvailable && !this.IsStreaming;
        }
    }
}
