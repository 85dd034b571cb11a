namespace ZalvoMex.Views.Bases
{
    /// <summary>
    /// Non-generic base of the window, so its XAML can name it.
    /// </summary>
    public class WebformWindowBase : DialogWebformWindowBase<ZalvoMex.ViewModels.WebformViewModel>
    {
    }
}
