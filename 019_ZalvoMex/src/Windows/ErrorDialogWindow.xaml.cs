/*
 * Code-behind for the error dialog window. Its constructor calls InitializeComponent, which
 * creates the dialog's XAML elements before it is shown.
 */
namespace ZalvoMex.Windows
{
    using ZalvoMex.ViewModels;
    using ReactiveUI;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Markup;
    using System.Windows.Media.Animation;
    using Models;
    using System.Diagnostics.CodeAnalysis;
    using System.Reactive.Linq;
    using Services;
    using Formula.View.Core;
    using System.Windows.Resources;
    using ZalvoMex.Views.Bases;

    /// <summary>
    /// ErrorDialogWindow.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class ErrorDialogWindow : ErrorDialogViewBase, IComponentConnector
    {
        public ErrorDialogWindow()
        {
            InitializeComponent();
        }
    }
}
