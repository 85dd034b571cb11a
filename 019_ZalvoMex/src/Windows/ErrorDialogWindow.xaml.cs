namespace ZalvoMex.Windows
{
    using ZalvoMex.Common.Extensions;
    using ZalvoMex.ViewModels;
    using ReactiveUI;
    using ZalvoMex.Common.Constants;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Markup;
    using System.Windows.Media.Animation;
    using Models;
    using System.Diagnostics.CodeAnalysis;
    using System.Reactive.Linq;
    using Services;
    using ZalvoMex.Common.Extensions.Interfaces;
    using Common.Constants.Privacy;
    using Formula.View.Core;
    using ZalvoMex.Common;
    using System.Windows.Resources;
    using ZalvoMex.Views.Bases;

    /// <summary>
    /// ErrorDialogWindow.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class ErrorDialogWindow : ErrorDialogViewBase, IComponentConnector
    {
    }
}
