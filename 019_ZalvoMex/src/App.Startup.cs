using System;

namespace ZalvoMex
{
    public partial class App
    {
        public void Dispose()
        {
            if (_isDisposed)
            {
                return;
            }

            _isDisposed = true;
            (_container as IDisposable)?.Dispose();
        }
    }
}
