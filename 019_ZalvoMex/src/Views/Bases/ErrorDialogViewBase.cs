namespace ZalvoMex.Views.Bases
{
    /// <summary>
    /// Non-generic base of the window, so its XAML can name it.
    /// </summary>
    public class ErrorDialogViewBase : DialogMetroWindowBase<ZalvoMex.ViewModels.ErrorDialogViewModel>
    {
    }
}
