/*
 * A progress presenter that holds a log handler and a set of app group codes.
 */
using Formula.Services.Log.Handlers;
using Formula.View.Core;
using ZalvoMex.Managers;
using ZalvoMex.Messages;
using ZalvoMex.Services.Game;
using ZalvoMex.Models;
using System.Collections.Generic;

namespace ZalvoMex.Services.Presenters
{
    public class MapLogPresenter : ProgressPresenterBase
    {
        private readonly ILogHandler _logHandler;
        private IEnumerable<string> _appGroupCodes;
    }
}
