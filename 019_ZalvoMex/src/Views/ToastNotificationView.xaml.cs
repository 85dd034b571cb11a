namespace ZalvoMex.Views
{
    using System.Windows.Controls;
    using ViewModels;
    using ReactiveUI;
    using ZalvoMex.Common;
    using ZalvoMex.Common.Constants;
    using ZalvoMex.Views.Bases;
    
    /// <summary>
    /// ToastNotificationView.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class ToastNotificationView : ToastNotificationViewBase
    {
      
    }
}
