/*
 * Gives a game's presenters of one kind, optionally narrowed to a presenter type, and clears them
 * all.
 */
using System.Collections.Generic;

namespace ZalvoMex.Services.Presenters
{
    public interface IPresenterManager
    {
        IEnumerable<T> GetPresenters<T>(string gameId) where T : IPresenter;

        IEnumerable<T> GetPresenters<T>(string gameId, PresenterType presenterType) where T : IPresenter;

        void Clear();
    }
}
