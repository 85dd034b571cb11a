/*
 * Contract for a view model that carries the game it shows.
 */
using Formula.Data.Game;

namespace ZalvoMex.ViewModels
{
    public interface IGameContentViewModel
    {
        GamePods GamePod { get; set; }
    }
}
