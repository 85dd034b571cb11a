/*
 * Shows a game EULA in the overlay and records the user's consent. InitializeAsync stores the
 * user, app group, terms ids and the success and cancel actions, then fetches the EULA file's path
 * and reads its text, moving EulaStatus from Loading to Loaded or to a failure status. The accept
 * command, enabled once the shown terms are checked, sends the consent through the user's terms
 * consent service. Success and close both end through Finish, which closes the overlay and then
 * calls the stored action.
 */
using Formula.Domain;
using Formula.View.Core;
using ZalvoMex.Handlers;
using ZalvoMex.Models;
using ZalvoMex.Properties;
using ZalvoMex.Services;
using ZalvoMex.Services.SignIn;
using ZalvoMex.ViewModels.Bases;
using Splat;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reactive.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Formula.View.Core.Adorner;
using ReactiveUI;
using Formula.Services.Log.Handlers;

namespace ZalvoMex.ViewModels
{
	/// <summary>
	/// [19.8.20.] 게임 EULA 팝업 ViewModel. <see cref="GameEulaView.xaml"/>
	/// </summary>
	public class GameEulaViewModel : NGPViewModelBase
	{
		private readonly INavigateService _navigateService;
		private readonly ITermsFileManager _termsFileManager;
		private readonly ILogHandler _logHandler;
		private TermsInfo _termsInfo;
		private TermsType _termsType;
		private IEnumerable<string> _targetTermsIds;
		private string _appGroupCode;
        private Services.SignIn.IPurpleUser _user;
        private EulaStatus _eulaStatus;

		/// <summary>
		/// Either action may be null; Finish then skips the call.
		/// </summary>
		private Action _onSuccess;
		private Action _onCancel;
		private readonly ICommand _closeCommand;
		private readonly ICommand _termsAcceptCommand;
		private readonly ICommand _termsCheckCommand;
		private string _title;
		private TermsInfo _secondTermsInfo;
		private string _termsTitle;
		private string _secondTermsTitle;
		private bool _termsChecked;
		private bool _secondTermsChecked;

		public GameEulaViewModel(INavigateService navigateService, ITermsFileManager termsFileManager, ILogHandler logHandler)
		{
			_navigateService = navigateService;
			_termsFileManager = termsFileManager;
			_logHandler = logHandler;
			// Toggles only the first terms; SecondTermsChecked is set from outside.
			_termsCheckCommand = ReactiveCommand.Create(() => TermsChecked = !TermsChecked);
			// Accepting waits for every terms shown to be checked.
			var allChecked = this.WhenAnyValue(x => x.TermsChecked, x => x.SecondTermsChecked, x => x.SecondTermsInfo,
				(first, second, secondInfo) => first && (secondInfo == null || second));
			// AcceptAsync runs only while allChecked last reported true.
			_termsAcceptCommand = ReactiveCommand.CreateFromTask(AcceptAsync, allChecked);
			// Closing ends with the cancel action, whatever the status.
			_closeCommand = ReactiveCommand.Create(() => Finish(_onCancel));
		}

		public ICommand CloseCommand => _closeCommand;

		public ICommand TermsAcceptCommand => _termsAcceptCommand;

		public ICommand TermsCheckCommand => _termsCheckCommand;

		public string Title
		{
			get => _title;
			set => this.RaiseAndSetIfChanged(ref _title, value);
		}

		public TermsInfo TermsInfo
		{
			get => _termsInfo;
			set => this.RaiseAndSetIfChanged(ref _termsInfo, value);
		}

		public TermsInfo SecondTermsInfo
		{
			get => _secondTermsInfo;
			set => this.RaiseAndSetIfChanged(ref _secondTermsInfo, value);
		}

		public string TermsTitle
		{
			get => _termsTitle;
			set => this.RaiseAndSetIfChanged(ref _termsTitle, value);
		}

		public string SecondTermsTitle
		{
			get => _secondTermsTitle;
			set => this.RaiseAndSetIfChanged(ref _secondTermsTitle, value);
		}

		public bool TermsChecked
		{
			get => _termsChecked;
			set => this.RaiseAndSetIfChanged(ref _termsChecked, value);
		}

		public bool SecondTermsChecked
		{
			get => _secondTermsChecked;
			set => this.RaiseAndSetIfChanged(ref _secondTermsChecked, value);
		}

		public EulaStatus EulaStatus
		{
			get => _eulaStatus;
			set => this.RaiseAndSetIfChanged(ref _eulaStatus, value);
		}

		/// <summary>
		/// Loads the app group's EULA (in the country given) for the user: its file's text is the terms shown. No EULA
		/// for the app group, or its download failing, is the status the view shows.
		/// </summary>
		public async Task InitializeAsync(IPurpleUser user, TermsType termsType, string appGroupCode, IEnumerable<string> targetTermsIds, Action onSuccess, Action onCancel,
			string countryCode = null)
		{
			_user = user;
			_termsType = termsType;
			_appGroupCode = appGroupCode;
			_targetTermsIds = targetTermsIds;
			_onSuccess = onSuccess;
			_onCancel = onCancel;
			// Set before the await, so the view shows loading while the path is fetched.
			EulaStatus = EulaStatus.Loading;
			string path;
			try
			{
				// A thrown error gives GetInfoFailure; a null path gives DownloadFailure.
				path = await _termsFileManager.GetEulaFilePathAsync(appGroupCode, countryCode);
			}
			catch (Exception e)
			{
				_logHandler.WriteException(e, $"[{nameof(GameEulaViewModel)}] {appGroupCode}");
				EulaStatus = EulaStatus.GetInfoFailure;
				return;
			}
			if (path == null)
			{
				EulaStatus = EulaStatus.DownloadFailure;
				return;
			}
			// The header is the file name without its extension; the text is read synchronously on
			// the calling thread.
			TermsInfo = new TermsInfo { Header = Path.GetFileNameWithoutExtension(path), Contents = File.ReadAllText(path) };
			EulaStatus = EulaStatus.Loaded;
		}

		/// <summary>
		/// The user's consent goes to the platform; once recorded the dialog ends in success, else
		/// it stays open with the consent failure shown.
		/// </summary>
		private async Task AcceptAsync()
		{
			bool consented;
			try
			{
				// Uses the app group and terms ids stored by InitializeAsync, so that must run
				// first.
				consented = await _user.TermsConsentService.UpdateConsentAsync(_appGroupCode, _targetTermsIds);
			}
			catch (Exception e)
			{
				// Any exception is logged and then counts as a refusal.
				_logHandler.WriteException(e, $"[{nameof(GameEulaViewModel)}] {_appGroupCode}");
				consented = false;
			}
			if (!consented)
			{
				EulaStatus = EulaStatus.ConsentFailure;
				return;
			}
			Finish(_onSuccess);
		}

		private void Finish(Action handler)
		{
			// The overlay closes before the action runs, so an action that opens another overlay
			// is not closed by this call.
			_navigateService?.CloseAdornerView();
			handler?.Invoke();
		}
	}
}
