using Formula.View.Core;

namespace ZalvoMex.ViewModels
{
    /// <summary>
    /// Base of the shell view models: the screen whose router holds the shell's navigation stack.
    /// </summary>
    public class PurpleShellViewModelBase : ShellViewModelBase
    {
    }
}
