/*
 * Observable remote-play state: whether remote play is supported, its status, notification
 * messages and supported games, alongside a navigation view context and log handler.
 */
using System.Collections.Generic;
using Formula.Agents.PririTro.Models;
using Formula.Data.Game;
using Formula.Services.Log.Handlers;
using Splat;

namespace ZalvoMex.Services.PurpleOn
{
    public class PurpleOnContext : ReactiveUI.ReactiveObject
    {
        private readonly ILogHandler _logHandler;
        private bool _isSupportPurpleOn;
        private IList<PurpleOnNotification> _messages;
        private INavigationViewContext _navigationViewContext;
        private PurpleOnStatus _status;
        private IEnumerable<GamePods> _supportedGames;
    }
}
