namespace ZalvoMex.Views.Settings
{
    #region Using Directives

    using ZalvoMex.AttachedProperties;
    using System.Windows.Controls;
    using ZalvoMex.Models;
    using ZalvoMex.Services;
    using ZalvoMex.Views.Bases;
    using ReactiveUI;
    using System.Windows.Media.Animation;
    using System.Windows.Markup;
    using System.Reactive.Disposables;
    using Formula.View.Core;
    #endregion

    /// <summary>
    /// GameOrderSettingView.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class GameOrderSettingView : GameOrderSettingViewBase, IComponentConnector
    {
        public GameOrderSettingView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Kept in a field so the same delegate instance can be removed later.
        /// </summary>
        private DraggedEventHandler _draggedEventHandler;
    }
}
