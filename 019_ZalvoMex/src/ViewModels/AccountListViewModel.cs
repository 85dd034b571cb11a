using System;
using System.Collections.Generic;
using System.Reactive.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Formula.View.Core;
using DynamicData.Binding;
using ZalvoMex.Core;
using ZalvoMex.Core.Enums;
using ZalvoMex.Models;
using ZalvoMex.Properties;
using ZalvoMex.Services;
using ZalvoMex.Services.Dialog;
using ReactiveUI;
using Splat;
using System.Reactive.Subjects;
using ZalvoMex.Managers;
using Formula.Core.Extensions;
using ZalvoMex.Cef;
using ZalvoMex.Services.Game;
using ZalvoMex.Services.SignIn;

namespace ZalvoMex.ViewModels
{
	/// <summary>
	/// [20.07.20] 계정 리스트 ViewModel. <see cref="AccountListView.xaml"/>
	/// </summary>
    public class AccountListViewModel : NGPViewModelBase
    {        
        private readonly IMainUserInfoService _mainUserInfoService;
        private readonly IDialogMessageService _dialogMessageService;
        /// <summary>
        /// Drives whether the saved account list is shown.
        /// </summary>
        private bool _hasSavedAccounts;
        /// <summary>
        /// Bound to the view; change it on the UI thread.
        /// </summary>
        private readonly IObservableCollection<UserInfo> _userInfos;
        private ICommand _purchasedProductListHandler;
        private ICommand _removeFromListHandler;

        /// <summary>
        /// Shown, the list holds the main accounts saved on this machine; removing one deletes it
        /// (and its saved session) from the main user store.
        /// </summary>
        public AccountListViewModel(IMainUserInfoService mainUserInfoService)
        {
            _mainUserInfoService = mainUserInfoService;
            _userInfos = new ObservableCollectionExtended<UserInfo>();
            _removeFromListHandler = ReactiveCommand.CreateFromTask<UserInfo>(RemoveFromListAsync);
            this.WhenActivated(disposables => disposables(Observable.FromAsync(() => _mainUserInfoService.GetAllAsync())
                .ObserveOn(RxApp.MainThreadScheduler)
                .Subscribe(Load)));
        }

        public IObservableCollection<UserInfo> UserInfos => _userInfos;

        public bool HasSavedAccounts
        {
            get => _hasSavedAccounts;
            private set => this.RaiseAndSetIfChanged(ref _hasSavedAccounts, value);
        }

        /// <summary>
        /// Takes the account (its parameter) off the list and out of the main user store.
        /// </summary>
        public ICommand RemoveFromListHandler => _removeFromListHandler;

        private void Load(IEnumerable<UserInfo> userInfos)
        {
            _userInfos.Load(userInfos);
            HasSavedAccounts = _userInfos.Count > 0;
        }

        private async Task RemoveFromListAsync(UserInfo userInfo)
        {
            await _mainUserInfoService.DeleteOneAsync(userInfo.UserId);
            _userInfos.Remove(userInfo);
            HasSavedAccounts = _userInfos.Count > 0;
        }
    }
}
