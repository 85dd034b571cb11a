// Stand-in for the MvvmDialogs package (not served here): the interfaces the launcher's dialog code
// implements or holds. Nothing in the program calls their members, so they declare none.
namespace MvvmDialogs
{
    /// <summary>Shows dialogs for view models.</summary>
    public interface IDialogService { }

    /// <summary>A window that dialogs are shown from or as.</summary>
    public interface IWindow { }

    /// <summary>A view model shown as a modal dialog.</summary>
    public interface IModalDialogViewModel { }
}

namespace MvvmDialogs.DialogTypeLocators
{
    /// <summary>Finds the dialog type for a view model.</summary>
    public interface IDialogTypeLocator { }
}

namespace MvvmDialogs.FrameworkDialogs.MessageBox
{
    /// <summary>A message box.</summary>
    public interface IMessageBox { }

    /// <summary>Settings of a message box.</summary>
    public class MessageBoxSettings { }
}
