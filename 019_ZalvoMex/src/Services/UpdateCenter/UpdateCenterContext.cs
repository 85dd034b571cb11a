/*
 * Keeps one observable update-centre context per game and a shared list of them. Each
 * UpdateCenterContext holds a game's status, request, target kind, progress and transfer figures
 * as properties whose setters raise a change notification only when the value differs, so bound
 * views refresh on real changes only. UpdateCenterContextSupplier guards its list with one lock,
 * creates missing contexts through the factory, and hands out either copies of the list or single
 * lookups by GameId. It raises UpdateContextCollectionChanged after each change, once the lock is
 * released. A context's GameId is fixed when it is made and is the key every lookup uses.
 */
using System;
using System.Linq;
using Formula.Data.GameServices;
using Formula.Updaters;
using Formula.Updaters.Data;
using ZalvoMex.Handlers;
using ZalvoMex.Models;
using ReactiveUI;
using Splat;

namespace ZalvoMex.Services.UpdateCenter
{
	public class UpdateCenterContext : ReactiveObject, IEnableLogger, IUpdateCenterContext
	{
		private string _gameId;
		private string _gameLogo;
		private UpdateCenterRequest _updateCenterRequest;
		private UpdateMode _updateMode;
		private GameServiceStatus _updateState;
		private UpdateTargetType _updateTargetType;

		private TimeSpan _remainingTime;
		private double _totalDownloadDeltaBytes;
		private double _deltaCaptureCount;
		private double _downloadDeltaBytes;
		private double _peakDownloadDeltaBytes;
		private double _diskWriteDeltaBytes;

		private IProgressContext _progressContext;
		private UpdateRequestType _updateRequestType;
		private IUpdateErrorHandler _updateErrorHandler;
		private UpdateProgressInfo _updateProgressInfo;

		/// <summary>
		/// The id is stored once and has no setter, so it stays the context's key for as long as
		/// the supplier's list holds it.
		/// </summary>
		public UpdateCenterContext(string gameId)
		{
			_gameId = gameId;
		}

		public string GameId => _gameId;

		public IProgressContext ProgressContext
		{
			get => _progressContext;
			set => this.RaiseAndSetIfChanged(ref _progressContext, value);
		}

		public UpdateMode UpdateMode
		{
			get => _updateMode;
			set => this.RaiseAndSetIfChanged(ref _updateMode, value);
		}

		/// <summary>
		/// Backed by the field _updateState; the supplier writes it when a job state arrives and
		/// when it lists a game as updatable.
		/// </summary>
		public GameServiceStatus ServiceStatus
		{
			get => _updateState;
			set => this.RaiseAndSetIfChanged(ref _updateState, value);
		}

		public IUpdateErrorHandler LastErrorHandler
		{
			get => _updateErrorHandler;
			set => this.RaiseAndSetIfChanged(ref _updateErrorHandler, value);
		}

		public UpdateTargetType UpdateTargetType
		{
			get => _updateTargetType;
			set => this.RaiseAndSetIfChanged(ref _updateTargetType, value);
		}

		public UpdateRequestType UpdateRequestType
		{
			get => _updateRequestType;
			set => this.RaiseAndSetIfChanged(ref _updateRequestType, value);
		}

		public string GameLogo
		{
			get => _gameLogo;
			set => this.RaiseAndSetIfChanged(ref _gameLogo, value);
		}

		public UpdateCenterRequest UpdateCenterRequest
		{
			get => _updateCenterRequest;
			set => this.RaiseAndSetIfChanged(ref _updateCenterRequest, value);
		}

		public UpdateProgressInfo ProgressInfo
		{
			get => _updateProgressInfo;
			set => this.RaiseAndSetIfChanged(ref _updateProgressInfo, value);
		}

		public double DownloadDeltaBytes
		{
			get => _downloadDeltaBytes;
			set => this.RaiseAndSetIfChanged(ref _downloadDeltaBytes, value);
		}

		public double PeakDownloadDeltaBytes
		{
			get => _peakDownloadDeltaBytes;
			set => this.RaiseAndSetIfChanged(ref _peakDownloadDeltaBytes, value);
		}

		public TimeSpan RemainingTime
		{
			get => _remainingTime;
			set => this.RaiseAndSetIfChanged(ref _remainingTime, value);
		}

		public double TotalDownloadDeltaBytes
		{
			get => _totalDownloadDeltaBytes;
			set => this.RaiseAndSetIfChanged(ref _totalDownloadDeltaBytes, value);
		}

		public double DeltaCaptureCount
		{
			get => _deltaCaptureCount;
			set => this.RaiseAndSetIfChanged(ref _deltaCaptureCount, value);
		}

		public double DiskWriteDeltaBytes
		{
			get => _diskWriteDeltaBytes;
			set => this.RaiseAndSetIfChanged(ref _diskWriteDeltaBytes, value);
		}

		public Formula.Data.Game.Update UnprioritizedUpdate { get; }
	}

	public sealed class UpdateCenterContextSupplier : ReactiveUI.ReactiveObject, IUpdateCenterContextSupplier
	{
		private readonly UpdateCenterContextFactory _updateCenterContextFactory;
		private readonly Lazy<Game.IGameUpdatableService> _lazyGameUpdatableService;
		private readonly Lazy<GameJobs.IGameJobPipeline> _lazyGameJobPipeline;

		/// <summary>
		/// Guards every read and write of _updateCenterContexts; the change event is raised only
		/// after it is let go, so handlers never run while it is held.
		/// </summary>
		private readonly object _lock = new object();

		/// <summary>
		/// Not readonly because Sort swaps in a newly ordered list instead of reordering this one;
		/// copies taken earlier through UpdateContextList are unaffected either way.
		/// </summary>
		private System.Collections.Generic.IList<IUpdateCenterContext> _updateCenterContexts;

		private EventHandler<EventArgs> _update;

		public UpdateCenterContextSupplier(UpdateCenterContextFactory updateCenterContextFactory, Lazy<Game.IGameUpdatableService> lazyGameUpdatableService,
			Lazy<GameJobs.IGameJobPipeline> lazyGameJobPipeline)
		{
			_updateCenterContextFactory = updateCenterContextFactory;
			_lazyGameUpdatableService = lazyGameUpdatableService;
			_lazyGameJobPipeline = lazyGameJobPipeline;
			_updateCenterContexts = new System.Collections.Generic.List<IUpdateCenterContext>();
		}

		public event EventHandler<EventArgs> UpdateContextCollectionChanged
		{
			add => _update += value;
			remove => _update -= value;
		}

		/// <summary>
		/// A copy taken under the lock, so a caller may walk it while the list changes.
		/// </summary>
		public System.Collections.Generic.IList<IUpdateCenterContext> UpdateContextList
		{
			get
			{
				lock (_lock)
					return _updateCenterContexts.ToList();
			}
		}

		/// <summary>
		/// The game's context takes the state of its job; a game without one gets one.
		/// </summary>
		public void AddUpdateContext(GameJobs.GameJobState gameJobState)
		{
			lock (_lock)
			{
				// First match by id; each method here that adds a context checks for the id first,
				// so the list holds at most one context per game.
				var context = _updateCenterContexts.FirstOrDefault(x => x.GameId == gameJobState.GameId);
				if (context == null)
					_updateCenterContexts.Add(context = _updateCenterContextFactory.Create(gameJobState.GameId));
				// Written on an existing context too, so repeated job states for one game update
				// it in place instead of adding another.
				context.ServiceStatus = gameJobState.GameServiceStatus;
			}
			// Raised even when only a status changed and no context was added.
			OnCollectionChanged();
		}

		/// <summary>
		/// The games waiting for an update are listed anew: one no longer waiting leaves, a newly
		/// waiting one comes in at the end as updatable; the others keep their place and state.
		/// </summary>
		public void ResetUpdateRequiredContextList()
		{
			// Read before the lock is taken, so the updatable-game query never runs while the list
			// is held.
			var gameIds = _lazyGameUpdatableService.Value.GetUpdateRequiredGames().ToList();
			lock (_lock)
			{
				// Only contexts in the Updatable state leave; a context in any other state stays
				// even when its game is no longer listed. ToList copies the matches so the list
				// can be changed while they are removed. Example: ids [A, B] with A and C
				// updatable and D in another state: C goes, A and D stay, and B is added at the
				// end.
				foreach (var context in _updateCenterContexts.Where(x => x.ServiceStatus == GameServiceStatus.Updatable && !gameIds.Contains(x.GameId)).ToList())
					_updateCenterContexts.Remove(context);

				// The All check runs per id as the loop goes, against the list as it grows, so an
				// id repeated in gameIds still adds only one context.
				foreach (var gameId in gameIds.Where(id => _updateCenterContexts.All(x => x.GameId != id)))
				{
					var context = _updateCenterContextFactory.Create(gameId);
					context.ServiceStatus = GameServiceStatus.Updatable;
					_updateCenterContexts.Add(context);
				}
			}
			OnCollectionChanged();
		}

		public void DeleteUpdateContext(params string[] gameIds)
		{
			lock (_lock)
			{
				// Ids with no context are skipped; the event still fires when nothing was removed.
				foreach (var context in _updateCenterContexts.Where(x => gameIds.Contains(x.GameId)).ToList())
					_updateCenterContexts.Remove(context);
			}
			OnCollectionChanged();
		}

		/// <summary>
		/// Null when the game has no context.
		/// </summary>
		public IUpdateCenterContext GetUpdateContext(string gameId)
		{
			lock (_lock)
				return _updateCenterContexts.FirstOrDefault(x => x.GameId == gameId);
		}

		public void Clear()
		{
			lock (_lock)
				_updateCenterContexts.Clear();
			OnCollectionChanged();
		}

		/// <summary>
		/// The contexts of the games given come first, in the order given; the others follow in
		/// their own order.
		/// </summary>
		public void Sort(System.Collections.Generic.IList<string> gameIds)
		{
			lock (_lock)
			{
				// OrderBy is stable: an id not in gameIds gets the key gameIds.Count, after every
				// listed one, and those keep their old relative order. Example: list [A, B, C, D]
				// with gameIds [C, A] gives keys A=1, B=2, C=0, D=2, hence C, A, B, D. A repeated
				// id takes its first index.
				_updateCenterContexts = _updateCenterContexts
					.OrderBy(x => gameIds.Contains(x.GameId) ? gameIds.IndexOf(x.GameId) : gameIds.Count)
					.ToList();
			}
			OnCollectionChanged();
		}

		/// <summary>
		/// With no handlers attached nothing is called.
		/// </summary>
		private void OnCollectionChanged() => _update?.Invoke(this, EventArgs.Empty);
	}
}
