/*
 * Code-behind for the certificate web form window. The constructor loads the XAML by calling
 * InitializeComponent and adds nothing else.
 */
namespace ZalvoMex.Windows
{
    #region Using Directives

    using ZalvoMex.Services;
    using ZalvoMex.ViewModels;
    using ZalvoMex.Views;
    using ZalvoMex.Views.Bases;
    using ReactiveUI;
    using System.Windows.Media.Animation;
    using System.Windows.Controls;
    using Properties;
    using System.Windows;
    using System.Windows.Markup;
    using Formula.View.Core;
    #endregion

    /// <summary>
    /// CertWebformWindow.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class CertWebformWindow : CertWebformWindowBase, IComponentConnector
    {
        public CertWebformWindow()
        {
            InitializeComponent();
        }


    }
}
