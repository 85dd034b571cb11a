namespace ZalvoMex.Views
{
    #region Using Directives

    using Bases;
    using System.Reactive.Disposables;
    using System.Reactive.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Markup;
    using Common.Constants;
    using Common.Extensions;
    using ZalvoMex.Common.Extensions.Interfaces;
    using ZalvoMex.Models;
    using ZalvoMex.Resources.Animations;
    using ReactiveUI;
    using Formula.View.Core;
    using Services;
    using ViewModels;
    using System.Windows.Media.Animation;
    using Converters;
    using ZalvoMex.Common;
    using PurpleStyles.Controls;
    using ZalvoMex.Controls;
    using ZalvoMex.Common.Framework.Holders;
    using ZalvoMex.Views.Interfaces;
    #endregion

    public partial class UpdateCenterView : UpdateCenterViewBase, IComponentConnector, IViewMouseEvent
    {
    }
}
