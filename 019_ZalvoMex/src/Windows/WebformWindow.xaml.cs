/*
 * Code-behind for a web form window. The constructor loads its XAML, and two constants hold the
 * resource names of the styles for an ordinary web popup and for a login popup.
 */
using System.Windows;
using System.Windows.Markup;
using ZalvoMex.ViewModels;
using ReactiveUI;
using Formula.View.Core;
using ZalvoMex.Views.Bases;

namespace ZalvoMex.Windows
{
    /// <summary>
    /// WebformWindow.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class WebformWindow : WebformWindowBase, IComponentConnector
    {
        public WebformWindow()
        {
            InitializeComponent();
        }

        #region Constants

        private const string DefaultStyle = "WebPopupWindowStyle";
        private const string LoginWebStyle = "LoginWebPopupWindowStyle";
        #endregion Constants
    }
}
