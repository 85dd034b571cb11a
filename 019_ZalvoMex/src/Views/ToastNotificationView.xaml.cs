/*
 * Code-behind for the toast notification view. Its constructor loads the XAML.
 */
namespace ZalvoMex.Views
{
    using System.Windows.Controls;
    using ViewModels;
    using ReactiveUI;
    using ZalvoMex.Views.Bases;
    
    /// <summary>
    /// ToastNotificationView.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class ToastNotificationView : ToastNotificationViewBase
    {
        public ToastNotificationView()
        {
            InitializeComponent();
        }

      
    }
}
