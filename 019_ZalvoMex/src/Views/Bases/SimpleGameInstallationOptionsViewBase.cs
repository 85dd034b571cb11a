namespace ZalvoMex.Views.Bases
{
    /// <summary>
    /// Non-generic base of the view, so its XAML can name it.
    /// </summary>
    public class SimpleGameInstallationOptionsViewBase : PurpleUserControlBase<ZalvoMex.ViewModels.GameInstallationOptionsViewModel>
    {
    }
}
