/*
 * A bind object under the public name ngpHomeBindObject. It keeps the browser's name along with
 * front view, menu badge, game checker, box and web contents services.
 */
using ZalvoMex.Models;
using ZalvoMex.Models.GameCard;
using ZalvoMex.Services;
using ZalvoMex.Services.Agent;
using ZalvoMex.Services.Game;
using ZalvoMex.Services.Menu;
using ZalvoMex.Services.WebService;
using ZalvoMex.Views;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Windows;
using ILogHandler = Formula.Services.Log.Handlers.ILogHandler;

namespace ZalvoMex.CefBindObjects
{
    public class NGPHomeBindObject : BindObjectBase
    {
        public const string Name = "ngpHomeBindObject";
        private readonly string _browserName;
        private readonly IFrontViewController _frontViewController;
        private readonly IMenuBadgeService _menuBadgeService;
        private readonly IGameChecker _gameChecker;
        private readonly IPurpleBoxService _purpleBoxService;
        private readonly IWebContentsController _webContentsController;
    }
}
