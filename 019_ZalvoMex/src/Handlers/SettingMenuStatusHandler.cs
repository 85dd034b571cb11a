/*
 * An IMenuStatusHandler that holds a single IDisposable in a mutable field.
 */
using System;

namespace ZalvoMex.Handlers {
    public class SettingMenuStatusHandler : IMenuStatusHandler {

        #region Private Fields

        private IDisposable _disposable;

        #endregion

    }
}
