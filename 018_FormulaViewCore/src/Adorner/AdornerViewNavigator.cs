/*
 * Keeps a back stack of the view models shown in an adorner content host. Navigate creates the
 * view model through the navigate service, shows it in the host and pushes it. NavigateBack pops
 * the entries that equal the shown content and then shows whatever lies beneath them. Navigate and
 * NavigateBack run under one lock; Clear does not take it.
 */
using System;
using System.Collections.Concurrent;

namespace Formula.View.Core.Adorner
{
    public class AdornerViewNavigator
    {
        private readonly IAdornerContentHostViewModel _adornerContentHost;
        private readonly INavigateService _navigateService;

        private readonly object _syncObj = new object();
        private readonly ConcurrentStack<NGPViewModelBase> _viewModelStack = new ConcurrentStack<NGPViewModelBase>();

        public AdornerViewNavigator(IAdornerContentHostViewModel adornerContentHost, INavigateService navigateService)
        {
            // Only the navigate service is null-checked; Current tolerates a null host, while
            // Navigate, NavigateBack and Clear dereference it.
            _adornerContentHost = adornerContentHost;
            _navigateService = navigateService ?? throw new ArgumentNullException(nameof(navigateService));
        }

        public NGPViewModelBase Current => _adornerContentHost?.ContentViewModel;
        public bool IsEmpty => _viewModelStack.IsEmpty;
        public bool CanNavigate => _viewModelStack.IsEmpty == false;

        public void Navigate<TViewModel>(Action<TViewModel> initViewModel = null) where TViewModel : NGPViewModelBase
        {
            Navigate(typeof(TViewModel), vm => initViewModel?.Invoke(vm as TViewModel));
        }

        public void Navigate(Type viewModelType, Action<object> initViewModel = null)
        {
            // If the top of the stack already has the requested type, nothing is created and
            // initViewModel is not called.
            lock (_syncObj)
            {
                // 네비게이션하려는 타입과 이전 네비게이션 타입이 같으면
                if (_viewModelStack.TryPeek(out var viewModel) &&
                    viewModel.GetType() == viewModelType)
                    return;

                // The as cast turns a result that is not an NGPViewModelBase into null, and that
                // null is still shown and pushed.
                var newViewModel = _navigateService.CreateViewModel(viewModelType, null) as NGPViewModelBase;
                _adornerContentHost.ContentViewModel = newViewModel;
                _viewModelStack.Push(newViewModel);

                // Initialization runs after the new view model is already the host content and on
                // the stack.
                initViewModel?.Invoke(newViewModel);
            }
        }

        public bool NavigateBack()
        {
            lock (_syncObj)
            {
                var prevViewModel = PopWithoutCurrent();

                if (prevViewModel != null)
                    _adornerContentHost.ContentViewModel = prevViewModel;

                // False when nothing sits below the current view model, and the host content is
                // then left unchanged.
                return prevViewModel != null;
            }
        }

        public void Clear()
        {
            // Runs without the lock.
            _adornerContentHost.ContentViewModel = null;
            _viewModelStack.Clear();
        }

        /// <summary>
        /// 현재 뷰모델는 제외하고 팝 한다.
        /// </summary>
        private NGPViewModelBase PopWithoutCurrent()
        {
            NGPViewModelBase viewModel;

            // Example: stack C, B, A with C on top and C shown; C is popped, B is peeked and
            // returned but stays on the stack. With only C on the stack, C is popped, the peek
            // finds nothing and null is returned.
            do
            {
                _viewModelStack.TryPeek(out viewModel);

                // 모든 항목이 다 팝되었으면 종료
                if (viewModel is null)
                    break;

                // 현재 항목이면 팝
                if (ReferenceEquals(viewModel, _adornerContentHost.ContentViewModel))
                    _viewModelStack.TryPop(out _);
            } while (ReferenceEquals(viewModel, _adornerContentHost.ContentViewModel));

            return viewModel;
        }
    }
}
