using ZalvoMex.Views.Bases;
using ZalvoMex.Views.Interfaces;

namespace ZalvoMex.Views
{
    #region Using Directives

    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Markup;
    using ZalvoMex.Common;
    using ZalvoMex.Common.Constants;
    using ZalvoMex.Common.Extensions;
    using ZalvoMex.ViewModels;
    using Formula.View.Core;
    using ReactiveUI;
    #endregion

    public partial class NotificationWebView : NotificationWebViewBase, IComponentConnector, IViewMouseEvent
    {
    }
}
