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
	/// <summary>
	/// Runs update-center requests one at a time; a request arriving while one runs is marked
	/// pending instead of starting a second.
	/// </summary>
	public class UpdateCenterTaskHandler : ReactiveObject, IDisposable, IUpdateCenterTaskHandler
	{
		private readonly GameJobs.IGameJobPipeline _gameJobPipeline;
		private readonly Game.IGamePlayManager _gamePlayManager;
		private readonly SelfUpdate.IPurpleUpdateCenterManager _purpleUpdateCenterManager;
		private readonly IUpdateCenterContextSupplier _updateCenterContextSupplier;

		private bool _disposed;
		/// <summary>
		/// True while a request runs; together with the pending flag this keeps requests from
		/// overlapping.
		/// </summary>
		private bool _isRequesting;
		/// <summary>
		/// Cancels the running request when a new state or disposal requires it.
		/// </summary>
		private CancellationTokenSource _requestCancellationSource;
		/// <summary>
		/// Completes when the running request finishes, so callers can await its result.
		/// </summary>
		private TaskCompletionSource<bool> _requestTaskSource;
		private bool _isEnabled;
		/// <summary>
		/// Set when a request comes in during another, so it can be run after the current one ends.
		/// </summary>
		private bool _isPendingRequest;
	}
}
