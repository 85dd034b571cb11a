/*
 * Routes update-centre actions for games and for the Purple target. Start-type actions (force
 * start, update, file check, reinstall and StartUpdateAsync) go through RequestAsync, which lets
 * one run at a time under _lock: a later caller waits on the running request's completion source
 * and then tries again, and each run gets a fresh cancellation token that
 * StopUpdateCenterTaskAsync cancels. Cancel, pause, resume and error reporting call the play
 * manager or the Purple update manager directly, outside that queue. SetRequest records the
 * requested action on a game's context, taken from the supplier, before the action is passed on.
 */
using System;
using System.Reactive;
using System.Reactive.Concurrency;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using Formula.Core;
using Formula.Data.GameServices;
using Formula.Services.Log.Handlers;
using Formula.Updaters.Data;
using MvvmDialogs;
using ZalvoMex.Cef;
using ZalvoMex.Core.Enums;
using ZalvoMex.Handlers;
using ZalvoMex.Models;
using ZalvoMex.Services.Agent;
using ZalvoMex.Services.Dialog;
using ZalvoMex.Services.Game;
using ZalvoMex.Services.GameJobs;
using ZalvoMex.Services.SelfUpdate;
using ZalvoMex.Services.WebService;
using ReactiveUI;
using Splat;
using Formula.Updaters.Exceptions;
using Formula.Infrastructure.Logging;
using Formula.Services;
using Formula.Updaters.Extensions;

namespace ZalvoMex.Services.UpdateCenter
{
	public class UpdateCenterTaskHandler : ReactiveObject, IDisposable, IUpdateCenterTaskHandler
	{
		private readonly GameJobs.IGameJobPipeline _gameJobPipeline;
		private readonly Game.IGamePlayManager _gamePlayManager;
		private readonly SelfUpdate.IPurpleUpdateCenterManager _purpleUpdateCenterManager;
		private readonly IUpdateCenterContextSupplier _updateCenterContextSupplier;

		private bool _disposed;
		/// <summary>
		/// Guarded by _lock: true from the moment a request claims the slot until its finally block
		/// clears it.
		/// </summary>
		private bool _isRequesting;
		private CancellationTokenSource _requestCancellationSource;
		/// <summary>
		/// Replaced for each request; completes with true only when the request ended without a
		/// stop. Waiting callers and StopUpdateCenterTaskAsync await its task.
		/// </summary>
		private TaskCompletionSource<bool> _requestTaskSource;
		private bool _isEnabled;
		private bool _isPendingRequest;
		private bool _isListChanging;
		private readonly object _lock = new object();

		public UpdateCenterTaskHandler(GameJobs.IGameJobPipeline gameJobPipeline, Game.IGamePlayManager gamePlayManager,
			SelfUpdate.IPurpleUpdateCenterManager purpleUpdateCenterManager, IUpdateCenterContextSupplier updateCenterContextSupplier)
		{
			_gameJobPipeline = gameJobPipeline;
			_gamePlayManager = gamePlayManager;
			_purpleUpdateCenterManager = purpleUpdateCenterManager;
			_updateCenterContextSupplier = updateCenterContextSupplier;
			_isEnabled = true;
		}

		public bool IsRequesting => _isRequesting;

		/// <summary>
		/// While false, start requests are dropped; cancel, pause and resume still go through.
		/// </summary>
		public bool IsEnabled
		{
			get => _isEnabled;
			set => this.RaiseAndSetIfChanged(ref _isEnabled, value);
		}

		public bool IsListChanging
		{
			get => _isListChanging;
			set => this.RaiseAndSetIfChanged(ref _isListChanging, value);
		}

		/// <summary>
		/// Starts the game's update now, ahead of the others, whatever it is doing.
		/// </summary>
		public Task ForceStartAsync(string gameId)
		{
			var context = SetRequest(gameId, UpdateCenterRequest.ForceStart);
			// The request type is read from the context before the request is queued; a game with
			// no context starts as Normal. ignoreWorkingStatus is passed as true.
			var updateRequestType = context?.UpdateRequestType ?? UpdateRequestType.Normal;
			return RequestAsync(token => StartAsync(gameId, updateRequestType, true));
		}

		public Task ForceUpdateAsync(string gameId) => RequestAsync(token => StartAsync(gameId, UpdateRequestType.ForceUpdate, true));

		public Task ForceCheckFilesAsync(string gameId) =>
			RequestAsync(token => _gamePlayManager.StartCheckFilesAsync(null, gameId, UpdateRequestType.ForceUpdate));

		public Task ForceInstallAsync(string gameId) => RequestAsync(token => _gamePlayManager.StartReinstallAsync(gameId));

		/// <summary>
		/// The launcher's own update is cancelled through its manager, a game's through the play manager.
		/// </summary>
		public Task CancelAsync(string gameId)
		{
			var context = SetRequest(gameId, UpdateCenterRequest.Cancel);
			// A game with no context has no target type, so its cancel goes to the play manager.
			return context?.UpdateTargetType == UpdateTargetType.Purple ? _purpleUpdateCenterManager.CancelUpdateAsync() : _gamePlayManager.CancelAsync(gameId);
		}

		public Task CancelAllAsync() => _gamePlayManager.CancelAllAsync();

		public Task PauseAsync(string gameId) => _gamePlayManager.PauseUpdateAsync(gameId);

		public Task ResumeAsync(string gameId) => _gamePlayManager.ResumeUpdateAsync(gameId);

		public Task OccurUpdateErrorAsync(string gameId) => _gamePlayManager.OccurUpdateErrorAsync(gameId);

		/// <summary>
		/// The games start in the order given, the launcher through its own manager; a stop ends the
		/// walk before the next game.
		/// </summary>
		public Task StartUpdateAsync(UpdateRequestType updateRequestType, params string[] gameIds)
		{
			return RequestAsync(async token =>
			{
				foreach (var gameId in gameIds)
				{
					// The token is checked only between games and is not passed to the starts, so
					// a stop ends the walk after the current game's start returns.
					if (token.IsCancellationRequested)
						break;

					if (_updateCenterContextSupplier.GetUpdateContext(gameId)?.UpdateTargetType == UpdateTargetType.Purple)
						await _purpleUpdateCenterManager.StartUpdateAsync(updateRequestType).ConfigureAwait(false);
					else
						await StartAsync(gameId, updateRequestType, false).ConfigureAwait(false);
				}
			});
		}

		/// <summary>
		/// Stops the running request and waits for it to end.
		/// </summary>
		public async Task StopUpdateCenterTaskAsync()
		{
			Task running;
			lock (_lock)
			{
				// With nothing running there is nothing to cancel or wait for.
				if (!_isRequesting)
					return;
				_requestCancellationSource.Cancel();
				running = _requestTaskSource.Task;
			}
			// Awaited after the lock is let go: the request's finally block must take the same
			// lock to free the slot and complete this task.
			await running.ConfigureAwait(false);
		}

		public void Dispose()
		{
			if (_disposed)
				return;
			_disposed = true;
			_requestCancellationSource?.Cancel();
			_requestCancellationSource?.Dispose();
		}

		private IUpdateCenterContext SetRequest(string gameId, UpdateCenterRequest request)
		{
			var context = _updateCenterContextSupplier.GetUpdateContext(gameId);
			if (context != null)
				context.UpdateCenterRequest = request;
			return context;
		}

		private Task StartAsync(string gameId, UpdateRequestType updateRequestType, bool ignoreWorkingStatus) =>
			_gamePlayManager.StartUpdateAsync(null, gameId, updateRequestType, ignoreWorkingStatus);

		/// <summary>
		/// Runs one start request at a time: one that comes while another runs is marked pending and
		/// runs when that one has ended. Nothing runs while the handler is disabled.
		/// </summary>
		private async Task RequestAsync(Func<CancellationToken, Task> request)
		{
			// Checked once on entry; a call already waiting in the loop below still runs if the
			// handler is disabled meanwhile.
			if (!_isEnabled || _disposed)
				return;

			CancellationToken token;
			while (true)
			{
				Task running;
				lock (_lock)
				{
					if (!_isRequesting)
					{
						_isRequesting = true;
						_isPendingRequest = false;
						// The previous request's source is disposed only here, when the next
						// request claims the slot, or in Dispose.
						_requestCancellationSource?.Dispose();
						_requestCancellationSource = new CancellationTokenSource();
						// Continuations of waiting callers run asynchronously instead of inline
						// inside TrySetResult on the completing thread.
						_requestTaskSource = new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);
						token = _requestCancellationSource.Token;
						break;
					}
					_isPendingRequest = true;
					running = _requestTaskSource.Task;
				}
				// Every waiter wakes on the same task and loops; one claims the slot and the rest
				// wait on its new task, so waiters are not served in arrival order.
				await running.ConfigureAwait(false);
			}

			var completed = false;
			try
			{
				await request(token).ConfigureAwait(false);
				// A stop during the request leaves completed false; an exception from the request
				// skips this line and reaches the caller, while finally still frees the slot.
				completed = !token.IsCancellationRequested;
			}
			finally
			{
				TaskCompletionSource<bool> requestTaskSource;
				lock (_lock)
				{
					_isRequesting = false;
					// The flag is cleared before the task completes, so woken waiters find the
					// slot free.
					requestTaskSource = _requestTaskSource;
				}
				requestTaskSource.TrySetResult(completed);
			}
		}
	}
}
