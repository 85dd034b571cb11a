namespace ZalvoMex.Views.Bases
{
    /// <summary>
    /// Non-generic base of the view, so its XAML can name it.
    /// </summary>
    public class InstalledGameViewBase : PurpleUserControlBase<ZalvoMex.ViewModels.InstalledGameViewModel>
    {
    }
}
