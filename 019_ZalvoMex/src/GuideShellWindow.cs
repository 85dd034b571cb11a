/*
 * Window class on GuideShellBase whose constructor only loads its XAML-defined content.
 */
using Formula.Core;
using ZalvoMex.Views.Bases;
using ReactiveUI;
using System.Reactive.Disposables;
using System.Windows;

namespace ZalvoMex
{
    public partial class GuideShellWindow : GuideShellBase
    {
        public GuideShellWindow()
        {
            InitializeComponent();
        }
    }
}
