using ReactiveUI;
using System.Threading.Tasks;
using Formula.View.Core;

namespace ZalvoMex.ViewModels.Bases
{
    /// <summary>
    /// Base class for front views; each subclass decides whether it needs to be shown.
    /// </summary>
    public abstract class FrontViewModelBase : NGPViewModelBase, IFrontViewModel
    {
        /// <summary>
        /// Completed to release whoever is waiting for this view to finish showing.
        /// </summary>
        private TaskCompletionSource<bool> _taskCompletionSource;
        /// <summary>
        /// Guards against showing the view twice at once.
        /// </summary>
        private bool _isShowing;

        public abstract Task<bool> CheckIfNeedShowAsync();

        /// <summary>
        /// True from ShowAsync until Close.
        /// </summary>
        public bool IsShowing
        {
            get => _isShowing;
            private set => this.RaiseAndSetIfChanged(ref _isShowing, value);
        }

        public virtual Task PreShowAsync() => Task.CompletedTask;

        /// <summary>
        /// Shows the front view and completes once it is closed; while it shows, a second call waits for the
        /// same close.
        /// </summary>
        public Task ShowAsync()
        {
            if (_isShowing)
                return _taskCompletionSource.Task;

            _taskCompletionSource = new TaskCompletionSource<bool>();
            IsShowing = true;
            return _taskCompletionSource.Task;
        }

        public virtual Task PostShowAsync() => Task.CompletedTask;

        /// <summary>
        /// Ends the showing started by ShowAsync; a second call does nothing.
        /// </summary>
        public void Close()
        {
            IsShowing = false;
            _taskCompletionSource?.TrySetResult(true);
        }
    }
}
