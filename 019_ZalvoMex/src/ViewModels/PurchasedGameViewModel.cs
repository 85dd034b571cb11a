using ZalvoMex.Services.Game;
using ZalvoMex.Services.WebApi;
using ZalvoMex.ViewModels.Bases;
using NGPWebAPI.Data;

namespace ZalvoMex.ViewModels
{
    /// <summary>
    /// Game card for a purchased game.
    /// </summary>
    public class PurchasedGameViewModel : GameCardViewModelBase
    {
        private readonly IMyGameService _myGameService;
    }
}
