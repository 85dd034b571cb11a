using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Formula.Data.Launcher;
using Formula.Services.Log.Handlers;
using MvvmDialogs;
using ReactiveUI;
using ZalvoMex.ViewModels.Bases;
using ZalvoMex.Handlers;

namespace ZalvoMex.ViewModels
{
	/// <summary>
	/// [19.09.29.] 웹 컨텐츠를 제대로 받지 못했을 때 뜨는 오류 창 제어용 뷰 모델 <see cref="ErrorDialogView.xaml"/>
	/// </summary>
	public class ErrorDialogViewModel : DialogViewModelBase
	{
		/// <summary>
		/// The launcher's own logs, beside the program, that an error report carries.
		/// </summary>
		private const string LogFilePattern = "Purple*.log*";

		private readonly IDialogService _dialogService;
		private readonly ILogHandler _logHandler;
		private readonly LauncherAppConfig _launcherAppConfig;
		private string _detailMessage;
		/// <summary>
		/// Shown with the error so the failed request can be traced.
		/// </summary>
		private string _trackingId;
		private readonly ICommand _closeCommand;
		private readonly ICommand _showDetailCommand;
		private Exception _exception;
		private bool _showDetail;

		/// <summary>
		/// The dialog offers to share the report (its check box); closing it with the box checked
		/// sends the logs under the tracking id it shows.
		/// </summary>
		public ErrorDialogViewModel(ILogHandler logHandler, LauncherAppConfig launcherAppConfig, IDialogService dialogService = null)
		{
			_logHandler = logHandler;
			_launcherAppConfig = launcherAppConfig;
			_dialogService = dialogService;
			_trackingId = Guid.NewGuid().ToString("N");
			ShowErrorReport = true;
			_showDetailCommand = ReactiveCommand.Create(() => ShowDetail = !ShowDetail);
			_closeCommand = ReactiveCommand.CreateFromTask(async () =>
			{
				if (IsCheckBoxChecked)
					await SendErrorReportAsync();
				DialogResult = true;
			});
		}

		public ICommand CloseCommand => _closeCommand;

		public ICommand ShowDetailCommand => _showDetailCommand;

		public string TrackingId
		{
			get => _trackingId;
			set => this.RaiseAndSetIfChanged(ref _trackingId, value);
		}

		public string DetailMessage
		{
			get => _detailMessage;
			set => this.RaiseAndSetIfChanged(ref _detailMessage, value);
		}

		public bool ShowDetail
		{
			get => _showDetail;
			set => this.RaiseAndSetIfChanged(ref _showDetail, value);
		}

		/// <summary>
		/// The error shown; its text is the detail.
		/// </summary>
		public Exception Exception
		{
			get => _exception;
			set
			{
				this.RaiseAndSetIfChanged(ref _exception, value);
				DetailMessage = value?.ToString();
			}
		}

		/// <summary>
		/// Uploads the launcher's logs under the tracking id, into the app's folder of the error
		/// report storage; a failed upload (no logs, no storage, refused) shows its error as the
		/// detail.
		/// </summary>
		public Task<bool> SendErrorReportAsync()
		{
			var logs = Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, LogFilePattern).ToList();
			_logHandler.WriteLog($"[{nameof(SendErrorReportAsync)}] {TrackingId} {logs.Count}");
			if (_launcherAppConfig?.ErrorReportConfigInfo == null)
			{
				DetailMessage = nameof(LauncherAppConfig.ErrorReportConfigInfo);
				ShowDetail = true;
				return Task.FromResult(false);
			}
			var done = new TaskCompletionSource<bool>();
			_logHandler.Upload(logs, TrackingId, _launcherAppConfig?.AppName ?? string.Empty,
				result => done.TrySetResult(true),
				error =>
				{
					DetailMessage = string.Join(Environment.NewLine, error.Select(e => $"{e.Key}: {e.Value}"));
					ShowDetail = true;
					done.TrySetResult(false);
				});
			return done.Task;
		}
	}
}
