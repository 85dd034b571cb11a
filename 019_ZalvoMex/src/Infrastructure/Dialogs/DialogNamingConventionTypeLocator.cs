/*
 * An MvvmDialogs dialog type locator with one static cache shared by all its instances.
 */
namespace ZalvoMex.Infrastructure.Dialogs {
    public class DialogNamingConventionTypeLocator : MvvmDialogs.DialogTypeLocators.IDialogTypeLocator {
        #region Internal Static Readonly Fields

        internal static readonly DialogTypeLocatorCache Cache;

        #endregion
    }
}
