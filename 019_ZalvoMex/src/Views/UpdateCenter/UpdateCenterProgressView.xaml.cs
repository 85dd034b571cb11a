/*
 * Code-behind for the update center progress view. Its constructor loads the XAML through
 * InitializeComponent.
 */
namespace ZalvoMex.Views.UpdateCenter
{
    #region Using

    using System.Windows;
    using System.Windows.Controls;
    using ZalvoMex.Controls;
    using ZalvoMex.Services;
    using ZalvoMex.ViewModels;
    using ZalvoMex.Views.Bases;
    using ReactiveUI;

    public partial class UpdateCenterProgressView : UpdateCenterProgressViewBase
    {
        public UpdateCenterProgressView()
        {
            InitializeComponent();
        }
    }

    #endregion
}
