using System;
using Formula.Data.GameServices;
using Formula.Updaters;
using Formula.Updaters.Data;
using ZalvoMex.Handlers;
using ZalvoMex.Models;
using ReactiveUI;
using Splat;

namespace ZalvoMex.Services.UpdateCenter
{
	/// <summary>
	/// Holds the live state of one update request: its target, mode, status and the byte deltas
	/// used to show download speed and remaining time.
	/// </summary>
	public class UpdateCenterContext : ReactiveObject, IEnableLogger, IUpdateCenterContext
	{
		private string _gameId;
		private string _gameLogo;
		private UpdateCenterRequest _updateCenterRequest;
		private UpdateMode _updateMode;
		private GameServiceStatus _updateState;
		private UpdateTargetType _updateTargetType;

		/// <summary>
		/// Estimated time left, derived from the download delta fields below.
		/// </summary>
		private TimeSpan _remainingTime;
		private double _totalDownloadDeltaBytes;
		/// <summary>
		/// Number of delta samples taken, so an average can be formed from the running total; kept
		/// as double to divide without a cast.
		/// </summary>
		private double _deltaCaptureCount;
		private double _downloadDeltaBytes;
		/// <summary>
		/// Highest single download delta seen, kept apart from the running total.
		/// </summary>
		private double _peakDownloadDeltaBytes;
		private double _diskWriteDeltaBytes;

		private IProgressContext _progressContext;
		private UpdateRequestType _updateRequestType;
		private IUpdateErrorHandler _updateErrorHandler;
		private UpdateProgressInfo _updateProgressInfo;
	}

	/// <summary>
	/// Supplies the shared list of update contexts; the lock guards that list across threads.
	/// </summary>
	public sealed class UpdateCenterContextSupplier : ReactiveUI.ReactiveObject, IUpdateCenterContextSupplier
	{
		private readonly UpdateCenterContextFactory _updateCenterContextFactory;
		private readonly Lazy<Game.IGameUpdatableService> _lazyGameUpdatableService;
		private readonly Lazy<GameJobs.IGameJobPipeline> _lazyGameJobPipeline;

		/// <summary>
		/// Taken around every read or change of the context list.
		/// </summary>
		private readonly object _lock = new object();

		private System.Collections.Generic.IList<IUpdateCenterContext> _updateCenterContexts;

		private EventHandler<EventArgs> _update;
	}
}
