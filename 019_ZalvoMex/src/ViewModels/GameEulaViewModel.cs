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
		/// Only one of the success and cancel callbacks runs, once the dialog ends.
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
		/// <summary>
		/// Both check boxes must be set when two terms are shown before accepting.
		/// </summary>
		private bool _termsChecked;
		private bool _secondTermsChecked;
	}
}
