/*
 * Ties a view model's activation processor to a FrameworkElement's lifetime. HandleAsync records
 * the element and, only when the processor has handlers, subscribes to Loaded and Unloaded. Loaded
 * takes the element's DataContext as the view model and awaits activation; Unloaded awaits
 * deactivation of that same view model. Each handler detaches itself, so one HandleAsync call
 * leads to at most one activation and one deactivation. Because the handlers are async void,
 * failures are raised through ErrorOccurred instead of thrown.
 */
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using ReactiveUI;

namespace Formula.View.Core
{
    public interface IViewModelActivator
    {
        event EventHandler<System.IO.ErrorEventArgs> ErrorOccurred;
    }

    public interface IViewModelActivator<TViewModel> : IViewModelActivator where TViewModel : class
    {
        IActivationProcessor<TViewModel> Processor { get; }
        TViewModel ViewModel { get; }

        Task HandleAsync(FrameworkElement element);
    }

    public class ViewModelActivator<TViewModel> : IViewModelActivator<TViewModel> where TViewModel : class
    {
        /// <summary>
        /// Holds only the element from the most recent HandleAsync call.
        /// </summary>
        private FrameworkElement _targetElement;
        private TViewModel _viewModel;

        public ViewModelActivator(IActivationProcessor<TViewModel> processor)
        {
            Processor = processor;
        }

        public IActivationProcessor<TViewModel> Processor { get; }

        public TViewModel ViewModel
        {
            get => _viewModel;
            private set
            {
                // Throws when the DataContext is not a TViewModel, so the processor never receives
                // a null; the load handler reports it through ErrorOccurred.
                _viewModel = value ?? throw new NullReferenceException(nameof(ViewModel));
            }
        }

        public Task HandleAsync(FrameworkElement element)
        {
            if (element is null) throw new ArgumentNullException(nameof(element));

            _targetElement = element;
            // With no handlers nothing is subscribed, and ViewModel stays null.
            if (Processor.Handlers.Count == 0)
                return Task.CompletedTask;

            _targetElement.Loaded += UserControlOnLoaded;
            _targetElement.Unloaded += UserControlOnUnloaded;

            // Returns a completed task at once; activation happens later, when the element loads.
            return Task.CompletedTask;
        }

        public event EventHandler<System.IO.ErrorEventArgs> ErrorOccurred;

        private async void UserControlOnLoaded(object sender, EventArgs e)
        {
            _targetElement.Loaded -= UserControlOnLoaded;

            try
            {
                // DataContext로 ViewModel를 설정한다. (중요)
                ViewModel = _targetElement.DataContext as TViewModel;
                // ConfigureAwait(false) lets the continuation, including a later OnError, run off
                // the UI thread.
                await Processor.ActivateAsync(ViewModel).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                // Activation Exception 발생시 처리
                OnError(new System.IO.ErrorEventArgs(ex));
            }
        }

        private async void UserControlOnUnloaded(object sender, EventArgs e)
        {
            _targetElement.Unloaded -= UserControlOnUnloaded;
            try
            {
                // Uses whatever ViewModel was set at Loaded time.
                await Processor.DeactivateAsync(ViewModel).ConfigureAwait(false);
            }
            catch (Exception ex)
            {
                // Activation Exception 발생시 처리
                OnError(new System.IO.ErrorEventArgs(ex));
            }
        }

        /// <summary>
        /// Subscribers receive the caught exception wrapped in ErrorEventArgs.
        /// </summary>
        protected virtual void OnError(System.IO.ErrorEventArgs e) => ErrorOccurred?.Invoke(this, e);
    }
}
