namespace ZalvoMex.Views
{
    using ZalvoMex.Common.Constants;
    using ZalvoMex.Views.Bases;
    using Formula.View.Core;
    using System.Windows;
    using System.Windows.Controls;
    using Common.Extensions;
    using ViewModels;
    using ReactiveUI;
    using System.Reactive;
    using System.Reactive.Threading.Tasks;
    using ZalvoMex.Views.UserAccount.AccountItem;
    using ZalvoMex.Views.UserAccount;
    using ZalvoMex.Models.AccountBox;
    using ZalvoMex.Common.Extensions.Interfaces;
    using PurpleStyles.Controls;

    /// <summary>
    /// Interaction logic for SubUserAccountSettingView.xaml
    /// </summary>
    public partial class SubUserAccountSettingView : SubUserAccountSettingViewBase
    {
    }
}
