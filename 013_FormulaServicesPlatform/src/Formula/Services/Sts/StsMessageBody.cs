/*
 * Base for STS bodies with a dispose pattern: Dispose runs the subclass hook ExplicitDispose at
 * most once, guarded by _disposed.
 */
using System;
using Formula.Services.Platform.Common;

namespace Formula.Services.Sts
{
    public abstract class StsMessageBody : IMessageBody, IDisposable
    {
        private bool _disposed;

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// With disposable false, only the flag is set and the hook is skipped.
        /// </summary>
        protected virtual void Dispose(bool disposable)
        {
            if (_disposed)
            {
                return;
            }

            if (disposable)
            {
                ExplicitDispose();
            }
            _disposed = true;
        }

        protected virtual void ExplicitDispose()
        {
        }
    }
}
