using System.Reactive.Linq;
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
    }
}
