/*
 * An MvvmDialogs IMessageBox that keeps its MessageBoxSettings in a read-only field.
 */
using MvvmDialogs.FrameworkDialogs.MessageBox;

namespace ZalvoMex.Infrastructure {
    public class NcMessageBox : IMessageBox {

        #region Private Readonly Fields

        private readonly MessageBoxSettings _settings;

        #endregion
    }
}
