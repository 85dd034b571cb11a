namespace ZalvoMex.Views.UpdateCenter
{
    #region Using

    using System.Windows;
    using System.Windows.Controls;
    using ZalvoMex.Controls;
    using ZalvoMex.Resources.IconEnum;
    using ZalvoMex.Services;
    using ZalvoMex.ViewModels;
    using ZalvoMex.Views.Bases;
    using ReactiveUI;
    using static ZalvoMex.Common.Extensions.UpdateCenterProgressViewExtension;
    using ZalvoMex.Common.Extensions;
    using PurpleStyles.Common.Extensions;
    using ZalvoMex.Common.Constants;

    public partial class UpdateCenterProgressView : UpdateCenterProgressViewBase
    {
    }

    #endregion
}
