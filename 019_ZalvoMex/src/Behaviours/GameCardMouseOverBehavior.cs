/*
 * A WPF behavior attached to a FrameworkElement. Its three static time spans are shared by every
 * instance. Each instance keeps its own forward and reverse double animations, a group of
 * disposables and the card item it last saw.
 */
using System.Windows.Interactivity;
using System;
using System.Reactive.Disposables;
using System.Windows;
using System.Windows.Media.Animation;

using ZalvoMex.Models.GameCard;

namespace ZalvoMex.Behaviours
{
    public class GameCardMouseOverBehavior : Behavior<FrameworkElement>
    {
        private static readonly TimeSpan _forceGarbageCollectDelay;
        private static readonly TimeSpan _gameCardMouseOverDelay;
        private static readonly TimeSpan _transitionDuration;

        private readonly DoubleAnimation _transitionAnimation;
        private readonly DoubleAnimation _reverseTransitionAnimation;

        private CompositeDisposable _disposable;
        private CardItem _previousCardItem;
    }
}
