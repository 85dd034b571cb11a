namespace ZalvoMex.Views.Settings
{
    #region Using Directives

    using ZalvoMex.Common.Constants;
    using System.Windows.Controls;
    using Common.Extensions;
    using ZalvoMex.Models;
    using ZalvoMex.Services;
    using ZalvoMex.Views.Bases;
    using ReactiveUI;
    using System.Windows.Media.Animation;
    using ZalvoMex.Events;
    using System.Windows.Markup;
    using System.Reactive.Disposables;
    using Formula.View.Core;
    using static ZalvoMex.Resources.Resource;
    #endregion

    /// <summary>
    /// GameOrderSettingView.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class GameOrderSettingView : GameOrderSettingViewBase, IComponentConnector
    {
        /// <summary>
        /// Kept in a field so the same delegate instance can be removed later.
        /// </summary>
        private DraggedEventHandler _draggedEventHandler;
    }
}
