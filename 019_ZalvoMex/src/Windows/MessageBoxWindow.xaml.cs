namespace ZalvoMex.Windows
{
    #region Using Directives

    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Markup;
    using ZalvoMex.Behaviours;
    using ZalvoMex.ViewModels;
    using ReactiveUI;
    using System.Windows.Media.Animation;
    using System.Windows.Threading;
    using Timer = System.Timers.Timer;
    using System.Reactive.Disposables;
    using System.Reactive.Linq;
    using Formula.View.Core;
    using ZalvoMex.Views.Bases;
    using System.Windows.Markup.Localizer;
    #endregion

    /// <summary>
    /// MessageBoxWindow.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class MessageBoxWindow : MessageBoxWindowBase, IComponentConnector
    {
        public MessageBoxWindow()
        {
            InitializeComponent();
        }
    }
}
