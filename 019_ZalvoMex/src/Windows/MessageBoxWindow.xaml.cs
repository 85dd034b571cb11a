namespace ZalvoMex.Windows
{
    #region Using Directives

    using ZalvoMex.Common.Constants;
    using ZalvoMex.Common.Extensions;
    using ZalvoMex.Events;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Markup;
    using ZalvoMex.Behaviours;
    using ZalvoMex.Common;
    using ZalvoMex.Common.Extensions.Interfaces;
    using ZalvoMex.ViewModels;
    using ReactiveUI;
    using System.Windows.Media.Animation;
    using System.Windows.Threading;
    using Timer = System.Timers.Timer;
    using static UxTheme;
    using ZalvoMex.PurpleInput;
    using System.Reactive.Disposables;
    using System.Reactive.Linq;
    using Formula.View.Core;
    using ZalvoMex.Views.Bases;
    using PurpleStyles.Controls;
    using System.Windows.Markup.Localizer;
    #endregion

    /// <summary>
    /// MessageBoxWindow.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class MessageBoxWindow : MessageBoxWindowBase, IComponentConnector
    {
    }
}
