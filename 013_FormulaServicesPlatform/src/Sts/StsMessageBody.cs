/*
 * Base for parsed message bodies using the standard dispose pattern: Dispose runs ExplicitDispose
 * at most once, and subclasses override ExplicitDispose to clear their fields.
 */
using System;
using Formula.Services.Platform.Common;
namespace Formula.Services.Platform.Sts
{
    public abstract class StsMessageBody : IMessageBody, IDisposable
    {
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        protected virtual void Dispose(bool disposable)
        {
            if (_disposed)
            {
                return;
            }
            // Only the public Dispose passes true.
            if (disposable)
            {
                ExplicitDispose();
            }
            _disposed = true;
        }
        protected virtual void ExplicitDispose()
        {
        }
        bool _disposed;
    }
}
