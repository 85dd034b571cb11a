using System.Collections.Generic;
using System.Linq;
using ZalvoMex.Services.GameJobs;

namespace ZalvoMex.Services.Presenters
{
    /// <summary>
    /// The <see cref="PresenterServiceProvider"/> class.
    /// </summary>
    public class PresenterServiceProvider : IPresenterServiceProvider
    {
        /// <summary>
        /// Sends events to presenters obtained from the manager.
        /// </summary>
        private readonly IPresenterManager _presenterManager;

        public PresenterServiceProvider(IPresenterManager presenterManager)
        {
            _presenterManager = presenterManager;
        }

        public void OnProgressChanged(GameJobProgress gameJobProgress, PresenterType? presenterType = null)
        {
            foreach (var presenter in GetPresenters<IProgressPresenter>(gameJobProgress.GameStateProgress.GameId, presenterType))
            {
                presenter.OnUpdate(gameJobProgress);
            }
        }

        /// <summary>
        /// Only a result names its game; a plain state (as a job handler sends it) reaches no presenter.
        /// </summary>
        public void OnProgressStateChanged(GameJobState gameJobState, PresenterType? presenterType = null)
        {
            foreach (var presenter in GetPresenters<IProgressPresenter>(GetGameId(gameJobState), presenterType))
            {
                presenter.OnStateChanged(gameJobState);
            }
        }

        public void OnProgressCompleted(GameJobResult gameJobResult, PresenterType? presenterType = null)
        {
            foreach (var presenter in GetPresenters<IProgressPresenter>(gameJobResult.GameStateResult.GameId, presenterType))
            {
                presenter.OnCompleted(gameJobResult);
            }
        }

        public void OnUpdateStateChanged(GameJobState gameJobState)
        {
            foreach (var presenter in GetPresenters<IGameStatePresenter>(GetGameId(gameJobState), null))
            {
                presenter.OnUpdateStateChanged(gameJobState);
            }
        }

        public void OnRunGameStateChanged(GameJobResult gameJobResult)
        {
            foreach (var presenter in GetPresenters<IGameStatePresenter>(gameJobResult.GameStateResult.GameId, null))
            {
                presenter.OnRunGameStateChanged(gameJobResult);
            }
        }

        private static string GetGameId(GameJobState gameJobState) => (gameJobState as GameJobResult)?.GameStateResult.GameId;

        private IEnumerable<T> GetPresenters<T>(string gameId, PresenterType? presenterType) where T : IPresenter
        {
            if (gameId == null)
            {
                return Enumerable.Empty<T>();
            }

            return presenterType == null
                ? _presenterManager.GetPresenters<T>(gameId)
                : _presenterManager.GetPresenters<T>(gameId, presenterType.Value);
        }
    }
}
