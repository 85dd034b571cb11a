using Formula.Data.Game;
using Formula.Data.Menu;
using Formula.Services.Log.Enums;
using Formula.Services.Log.Handlers;
using Formula.Services.Log.Models;
using ZalvoMex.Models;
using ZalvoMex.Services.Game;
using Formula.Infrastructure.LogD;
using Formula.Infrastructure.LogD.Enums;

namespace ZalvoMex.Services.Menu
{
    /// <summary>
    /// Holds the default navigation menu; the menu is stored in a mutable field so SetDefaultMenu
    /// can replace it after construction.
    /// </summary>
    public class DefaultMenuHandler : IDefaultMenuHandler
    {
        /// <summary>
        /// Group code value meaning every application group rather than one specific group.
        /// </summary>
        private const string AppGroupCodeAll = "all";
        private readonly IGameChecker _gameChecker;
        private readonly IMyGameService _myGameService;
        private readonly INavigationViewContext _navigationViewContext;
        private NavigationBarMenu _defaultMenu;
    }
}
