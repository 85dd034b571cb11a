namespace ZalvoMex.Views.Bases
{
    /// <summary>
    /// Non-generic base of the shell window, so its XAML can name it.
    /// </summary>
    public class GuideShellBase : PurpleShellWindowBase<ZalvoMex.ViewModels.PurpleShellViewModelBase>
    {
    }
}
