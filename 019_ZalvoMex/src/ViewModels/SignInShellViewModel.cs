using System;
using System.Collections.Generic;
using System.Reactive.Disposables;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Input;
using Autofac.Features.Indexed;
using Formula.Domain;
using Formula.Services.Log.Handlers;
using Formula.Services.ThirdPartySignIn;
using ZalvoMex.Cef;
using ZalvoMex.Core.Enums;
using ZalvoMex.Handlers;
using ZalvoMex.Infrastructure;
using ZalvoMex.Managers;
using ZalvoMex.PolicyValidator;
using ZalvoMex.Services;
using ZalvoMex.Services.SignIn;
using ZalvoMex.Services.WebService;
using ZalvoMex.ViewModels.Bases;
using ZalvoMex.Views;
using ReactiveUI;
using Splat;

namespace ZalvoMex.ViewModels
{
    /// <summary>
    /// Shell window shown during sign-in.
    /// </summary>
    public class SignInShellViewModel : PurpleShellViewModelBase, ISignInErrorDisplay
    {
        private readonly ICommand _exitSignInCommand;
        private readonly AppManager _appManager;
        private readonly MainSignInService _mainSignInService;
        private readonly IIndex<AutoSignInStepType, ISignInStep> _signInSteps;
        private readonly ExecutingOptions _options;
        private readonly ILogHandler _logHandler;
        private readonly SignInWebViewController _signInWebViewController;
        private SignInResult _errorResult;

        public SignInShellViewModel(AppManager appManager, MainSignInService mainSignInService, IIndex<AutoSignInStepType, ISignInStep> signInSteps,
            ExecutingOptions options, ILogHandler logHandler, SignInWebViewController signInWebViewController)
        {
            _appManager = appManager;
            _mainSignInService = mainSignInService;
            _signInSteps = signInSteps;
            _options = options;
            _logHandler = logHandler;
            _signInWebViewController = signInWebViewController;
            _exitSignInCommand = ReactiveCommand.Create(appManager.Shutdown);
            // Shown, the shell signs in.
            this.WhenActivated((CompositeDisposable d) => SignInAsync().ContinueWith(t => _logHandler.WriteException(t.Exception, nameof(SignInShellViewModel)), TaskContinuationOptions.OnlyOnFaulted));
        }

        public ICommand ExitSignInCommand => _exitSignInCommand;

        /// <summary>
        /// The login web page, whose address the shell's browser shows while a sign-in waits on it.
        /// </summary>
        public SignInWebViewController SignInWebView => _signInWebViewController;

        public bool IsShownErrorMessage => _errorResult != null;

        public string ErrorMessage => _errorResult?.ErrorMessage;

        /// <summary>
        /// The automatic steps first (at the program's start only), then the login web page; a
        /// sign-in that succeeds starts the main shell, one that fails shows its error here and the
        /// page stays to sign in with.
        /// </summary>
        public async Task SignInAsync()
        {
            foreach (var stepType in GetAutoSignInSteps())
            {
                var stepResult = await _signInSteps[stepType].ExecuteAsync().ConfigureAwait(false);
                if (stepResult.IsCanceled)
                {
                    continue;
                }

                await OnSignInResultAsync(stepResult).ConfigureAwait(false);
                if (stepResult.IsSuccess)
                {
                    return;
                }

                // A step that failed leaves its error showing over the login web page.
                break;
            }

            // The login web page, until it signs someone in or is closed; each error it ends with
            // shows here.
            SignInResult pageResult;
            do
            {
                pageResult = await _mainSignInService.SignInAsync(AccountType.None, true).ConfigureAwait(false);
                await OnSignInResultAsync(pageResult).ConfigureAwait(false);
            }
            while (!pageResult.IsSuccess && !pageResult.IsCanceled);
        }

        public void ShowErrorMessage(SignInResult signInResult, bool needNavigateBack = true)
        {
            _errorResult = signInResult;
            this.RaisePropertyChanged(nameof(IsShownErrorMessage));
            this.RaisePropertyChanged(nameof(ErrorMessage));
            if (needNavigateBack && Router.NavigationStack.Count > 1)
            {
                NavigateBack();
            }
        }

        public void ClearTopErrorMessage() => ShowErrorMessage(null, false);

        /// <summary>
        /// A token given on the command line signs in with it alone; else the saved session of the
        /// last account, then the info kept over a restart. After a sign-out none of them runs.
        /// </summary>
        private IEnumerable<AutoSignInStepType> GetAutoSignInSteps()
        {
            if (_appManager.HasSignedOut)
            {
                return Array.Empty<AutoSignInStepType>();
            }

            return string.IsNullOrEmpty(_options.AutoLogin)
                ? new[] { AutoSignInStepType.Session, AutoSignInStepType.Restart }
                : new[] { AutoSignInStepType.Token };
        }

        private async Task OnSignInResultAsync(SignInResult signInResult)
        {
            if (signInResult.IsSuccess)
            {
                ClearTopErrorMessage();
                await _appManager.StartAfterSignInAsync(_mainSignInService.MainUser).ConfigureAwait(false);
            }
            else if (!signInResult.IsCanceled)
            {
                ShowErrorMessage(signInResult);
            }
        }
    }
}
