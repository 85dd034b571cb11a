using Formula.Services.Platform.Services;
using Formula.View.Core;
using ZalvoMex.Properties;
using ReactiveUI;
using System;
using System.Threading.Tasks;
using System.Windows.Input;
using Formula.View.Core.Adorner;
using ZalvoMex.Core.Enums;
using ZalvoMex.Models;
using ZalvoMex.Services.Dialog;

namespace ZalvoMex.ViewModels
{
	/// <summary>
	/// [21.05.11.] Cloud Sync용 동시에 세이브 한 파일이 있는지 확인하는 뷰
	/// </summary>
	public class ConflictSaveFileViewModel : NGPViewModelBase
	{
		private readonly INavigateService _navigateService;

		/// <summary>
		/// Cloud and local save times are shown side by side so the user can pick which to keep.
		/// </summary>
		private DateTime _cloudDateTime;
		private FileSyncDirection _fileSyncDirection;
		private DateTime _localDateTime;

		private readonly ICommand _closeCommand;
		private string _gameName;
		private bool _isAdditionalSave;
		private TaskCompletionSource<FileSyncDirection?> _choice;

		/// <summary>
		/// Closing with true keeps the save the user chose (FileSyncDirection); closing otherwise
		/// chooses none.
		/// </summary>
		public ConflictSaveFileViewModel(INavigateService navigateService)
		{
			_navigateService = navigateService;
			_closeCommand = ReactiveCommand.Create<bool>(confirmed =>
			{
				_navigateService?.CloseAdornerView();
				_choice?.TrySetResult(confirmed ? _fileSyncDirection : (FileSyncDirection?)null);
			});
		}

		public ICommand CloseCommand => _closeCommand;

		public DateTime CloudDateTime
		{
			get => _cloudDateTime;
			set => this.RaiseAndSetIfChanged(ref _cloudDateTime, value);
		}

		public DateTime LocalDateTime
		{
			get => _localDateTime;
			set => this.RaiseAndSetIfChanged(ref _localDateTime, value);
		}

		public FileSyncDirection FileSyncDirection
		{
			get => _fileSyncDirection;
			set => this.RaiseAndSetIfChanged(ref _fileSyncDirection, value);
		}

		public string GameName
		{
			get => _gameName;
			set => this.RaiseAndSetIfChanged(ref _gameName, value);
		}

		/// <summary>
		/// Shows the two saves' times; the task gives the user's choice once the view is closed.
		/// The local save, the newer one, is the one offered first.
		/// </summary>
		public Task<FileSyncDirection?> ChooseAsync(string gameName, DateTime localDateTime, DateTime cloudDateTime)
		{
			_choice = new TaskCompletionSource<FileSyncDirection?>();
			GameName = gameName;
			LocalDateTime = localDateTime;
			CloudDateTime = cloudDateTime;
			FileSyncDirection = FileSyncDirection.LocalToCloud;
			return _choice.Task;
		}
	}
}
