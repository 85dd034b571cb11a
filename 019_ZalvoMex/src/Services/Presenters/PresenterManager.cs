using System;
using System.Collections.Generic;
using System.Linq;
using ZalvoMex.Managers;

namespace ZalvoMex.Services.Presenters
{
    /// <summary>
    /// Keeps each game's presenters, made on the first ask from one factory per presenter, each
    /// initialized with the game and the type it was given with.
    /// </summary>
    public class PresenterManager : Manager<IPresenter[]>, IPresenterManager
    {
        public PresenterManager(IEnumerable<(PresenterType PresenterType, Func<IPresenter> Create)> factories)
            : base(gameId => factories.Select(factory => Create(factory.Create, gameId, factory.PresenterType)).ToArray())
        {
        }

        public IEnumerable<T> GetPresenters<T>(string gameId) where T : IPresenter => Get(gameId).OfType<T>();

        public IEnumerable<T> GetPresenters<T>(string gameId, PresenterType presenterType) where T : IPresenter =>
            GetPresenters<T>(gameId).Where(presenter => presenter.PresenterType == presenterType);

        public void Clear() => RemoveAll();

        private static IPresenter Create(Func<IPresenter> create, string gameId, PresenterType presenterType)
        {
            var presenter = create();
            presenter.Initialize(gameId, presenterType);
            return presenter;
        }
    }
}
