using System;
using System.Reactive;
using System.Reactive.Linq;
using Formula.Data.Game;
using Formula.Services.Platform.Data.Contents;

using ReactiveUI;

using ZalvoMex.Services;

namespace ZalvoMex.Models
{
    /// <summary>
    /// None means no dot is drawn.
    /// </summary>
    public enum BadgeDotType
    {
        None,
        Notification,
        KeepNotification,
        Error,
        Streaming,
        New
    }

    /// <summary>
    /// Works out which badge dot a menu item shows from several flags. Disposable, because it holds
    /// subscriptions.
    /// </summary>
    public sealed class BadgeDotContent : ReactiveObject, IDisposable
    {
        private readonly PurpleMenuItem _menuItem;

        /// <summary>
        /// Result kept as a single value, taken from the flags below.
        /// </summary>
        private BadgeDotType _badgeDotType;
        private bool _hasNotification;
        private bool _isError;
        private bool _isNew;
        private bool _isStreaming;
        /// <summary>
        /// Stays apart from _hasNotification, so a kept badge can outlast one-time ones.
        /// </summary>
        private bool _hasKeepNotification;

        public BadgeDotContent(PurpleMenuItem menuItem)
        {
            _menuItem = menuItem;
        }

        /// <summary>
        /// A one-time notification dot (e.g. the talk tool's new messages).
        /// </summary>
        public bool HasNotification
        {
            get => _hasNotification;
            set => this.RaiseAndSetIfChanged(ref _hasNotification, value);
        }

        /// <summary>
        /// No subscription is held by this class's own fields, so there is nothing to release yet.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
