using System;
using System.Reactive.Linq;
using Anonymous;
using ZalvoMex.Managers;
using ZalvoMex.Models.GameUsers;
using ZalvoMex.Services.Game;
using ZalvoMex.Services.GameService;
using ZalvoMex.Services.SignIn;
using ReactiveUI;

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

        /// <summary>
        /// Wraps a sub-user with its availability and streaming state; both are computed once here
        /// rather than left at their defaults.
        /// </summary>
        public SubUserAccount(SubUser subUser)
        {
            this._message = null;
            // A null sub-user is rejected before any state is derived from it.
            if (subUser == null)
            {
                throw new ArgumentNullException(nameof(subUser));
            }
            this._subUser = subUser;
            this.UpdateAvailability(this._subUser);
            // Streaming state is seeded from the monitor's current list at construction.
            this.UpdateIsStreaming(Singleton<GameStreamingMonitor>.Instance.StreamingUsers);
        }
    }
}
