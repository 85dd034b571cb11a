/*
 * A static helper with a nested private wrapper that keeps one INotifyPropertyChanged view model.
 */
using System.ComponentModel;

namespace ZalvoMex.Helpers {
    public static class DialogHelper {
        private class DialogWrapper {

            #region Private Readonly Fields

            private readonly INotifyPropertyChanged _viewModel;

            #endregion

        }
    }
}
