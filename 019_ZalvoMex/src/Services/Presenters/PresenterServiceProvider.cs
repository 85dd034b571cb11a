/*
 * Routes game job events to the presenters that the manager holds for the event's game id.
 * Progress, state and completion events reach IProgressPresenter instances, narrowed to one
 * PresenterType when given; update state changes and run results reach every IGameStatePresenter
 * of the game. Presenters are called one after another in the order the manager returns them, and
 * an exception in one stops the rest.
 */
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
        private readonly IPresenterManager _presenterManager;

        public PresenterServiceProvider(IPresenterManager presenterManager)
        {
            _presenterManager = presenterManager;
        }

        public void OnProgressChanged(GameJobProgress gameJobProgress, PresenterType? presenterType = null)
        {
            // The game id is read from GameStateProgress here, from the state itself for state
            // events, and from GameStateResult for results.
            foreach (var presenter in GetPresenters<IProgressPresenter>(gameJobProgress.GameStateProgress.GameId, presenterType))
            {
                presenter.OnUpdate(gameJobProgress);
            }
        }

        public void OnProgressStateChanged(GameJobState gameJobState, PresenterType? presenterType = null)
        {
            foreach (var presenter in GetPresenters<IProgressPresenter>(gameJobState.GameId, presenterType))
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
            foreach (var presenter in GetPresenters<IGameStatePresenter>(gameJobState.GameId, null))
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

        private IEnumerable<T> GetPresenters<T>(string gameId, PresenterType? presenterType) where T : IPresenter
        {
            // A null game id reaches no presenter instead of being handed to the manager.
            if (gameId == null)
            {
                return Enumerable.Empty<T>();
            }

            // Null selects every presenter of kind T for the game; a value, such as
            // PresenterType.Game, selects only those of that type.
            return presenterType == null
                ? _presenterManager.GetPresenters<T>(gameId)
                : _presenterManager.GetPresenters<T>(gameId, presenterType.Value);
        }
    }
}
