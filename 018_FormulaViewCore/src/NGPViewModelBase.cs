/*
 * Base view model that combines a ReactiveUI reactive object, a lazily created activator and the
 * standard dispose pattern.
 */
using ReactiveUI;
using System;
using System.Reactive.Disposables;

namespace Formula.View.Core
{
    public class NGPViewModelBase : ReactiveObject, IActivatableViewModel, IDisposable
    {
        private ViewModelActivator _activator;
        private bool _disposed;

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Created on first access; access after Dispose creates a fresh one.
        /// </summary>
        public ViewModelActivator Activator => _activator ?? (_activator = new ViewModelActivator());

        protected virtual void Dispose(bool disposing)
        {
            // Further Dispose calls return early.
            if (_disposed) return;

            if (disposing)
            {
                // Only the managed path disposes the activator; a finalizer-style call just marks
                // the object disposed.
                _activator?.Dispose();
                _activator = null;
            }

            _disposed = true;
        }
    }
}
