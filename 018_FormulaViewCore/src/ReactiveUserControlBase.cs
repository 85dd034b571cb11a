/*
 * User control that, while activated, copies each non-null ViewModel into DataContext, and hooks
 * view-model activation with an overridable error callback.
 */
using System;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Reactive.Concurrency;
using System.Windows;
using ReactiveUI;
using System.Reactive;
using System.IO;

namespace Formula.View.Core
{
    /// <summary>
    /// MVVM User Control
    /// </summary>
    public abstract class ReactiveUserControlBase<TViewModel> : ReactiveUserControl<TViewModel> where TViewModel : class
    {
        protected ReactiveUserControlBase()
        {
            this.WhenActivated(disposables =>
            {
                // The filter skips null and the value DataContext already holds; the subscription
                // ends when the control is deactivated.
                this.WhenAnyValue(p => p.ViewModel)
                    .Where(x => x != null && x != DataContext)
                    .Do(x => DataContext = x)
                    .Subscribe()
                    .DisposeWith(disposables);
            });

            this.BindActivation<TViewModel>(OnActivationError);
        }

        /// <summary>
        /// Does nothing by default; derived controls override it.
        /// </summary>
        protected virtual void OnActivationError(ErrorEventArgs args)
        {
            
        }
    }
}
