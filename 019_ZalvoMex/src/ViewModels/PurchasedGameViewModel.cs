using ZalvoMex.Services.Game;
using ZalvoMex.ViewModels.Bases;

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
