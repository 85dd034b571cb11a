using Formula.Services.Platform.Services;
using Formula.View.Core;
using ZalvoMex.Properties;
using ReactiveUI;
using System;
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
	}
}
