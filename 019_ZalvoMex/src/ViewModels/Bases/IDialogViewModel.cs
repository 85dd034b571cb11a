/*
 * The window bounds a dialog view model exposes for its view to bind.
 */
namespace ZalvoMex.ViewModels.Bases
{
    public interface IDialogViewModel
    {
        double Width { get; set; }

        double Height { get; set; }

        double Left { get; set; }

        double Top { get; set; }
    }
}
