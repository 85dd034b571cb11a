/*
 * Switches the application's shell windows and the routed views inside them, and drives an overlay
 * (adorner) that has its own back stack. Window work is scheduled onto the UI thread through
 * RxApp.MainThreadScheduler, and a TaskCompletionSource carries the result or exception back to
 * the caller. The shown shell window is kept in _prevWindow. The current shell view model is
 * registered in the Splat locator as IScreen, and later navigations and GetAdornerView look that
 * registration up. Adorner actions are chained through _adornerTaskCompletionSource so they run
 * one at a time, in call order.
 */
using System;
using System.Reactive.Concurrency;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using Formula.Services.Log.Enums;
using Formula.Services.Log.Handlers;
using Formula.Services.Log.Models;
using Formula.View.Core.Adorner;
using ReactiveUI;
using Splat;

namespace Formula.View.Core
{
    public class NavigateService : INavigateService
    {
        private readonly ILogHandler _logHandler;
        private readonly IReadonlyDependencyResolver _resolver;

        /// <summary>
        /// Created by ShowAdornerView when no navigator exists or the current one is empty. The
        /// adorner navigation methods throw while this field is still null.
        /// </summary>
        private AdornerViewNavigator _adornerNavigator;
        /// <summary>
        /// Completion of the most recently queued adorner action; each new action waits on it.
        /// </summary>
        private TaskCompletionSource<bool> _adornerTaskCompletionSource;

        /// <summary>
        /// The shell window last shown. Its DataContext type decides whether a new window is
        /// needed.
        /// </summary>
        private Window _prevWindow;

        public NavigateService(IReadonlyDependencyResolver resolver, ILogHandler logHandler)
        {
            _resolver = resolver ?? throw new ArgumentNullException(nameof(resolver));
            _logHandler = logHandler ?? throw new ArgumentNullException(nameof(logHandler));
        }

        public event EventHandler AdornerClosed;

        public void OnAdornerClosed()
        {
            AdornerClosed?.Invoke(this, null);
        }

        public void RegisterCurrentWindow<TShellViewModel, TViewModel>(ShellWindowBase<TShellViewModel> shellWindow)
            where TShellViewModel : ShellViewModelBase
            where TViewModel : IRoutableViewModel
        {
            RxApp.MainThreadScheduler.Schedule(() =>
            {
                // A view model already on the window is kept. Only a window without one gets a
                // resolved view model, which is registered as IScreen so later lookups find it.
                if (shellWindow.ViewModel == null)
                {
                    var splashViewModel = _resolver.GetService<TShellViewModel>();

                    Locator.CurrentMutable.Register(() => splashViewModel, typeof(IScreen));

                    ((FrameworkElement) shellWindow).DataContext = splashViewModel;
                    shellWindow.ViewModel = splashViewModel;
                }

                NavigateView<TViewModel>(shellWindow.ViewModel);
                _prevWindow = shellWindow;
                // The change is logged with the window that was MainWindow before this call.
                var fromWindow = Application.Current.MainWindow;
                Application.Current.MainWindow = shellWindow;
                OnWindowChanged(fromWindow, shellWindow);
            });
        }

        public async Task NavigateWindowAsync<TShellViewModel>(Action navigateView, bool showBackground)
            where TShellViewModel : ShellViewModelBase
        {
            // Completed from the UI-thread work, so the caller's await resumes only after the
            // window is shown, or receives the exception.
            var tcs = new TaskCompletionSource<bool>();

            RxApp.MainThreadScheduler.Schedule(() =>
            {
                try
                {
                    // This is an exact type match, so a window whose view model derives from
                    // TShellViewModel still causes a new window to be created.
                    if (_prevWindow != null && _prevWindow.DataContext.GetType() == typeof(TShellViewModel))
                    {
                        _prevWindow.ShowAndActiveByWindowState(showBackground);
                        tcs.TrySetResult(true);
                        return;
                    }

                    var nextWindow = CreateWindow<TShellViewModel>();
                    ShowNextWindow(nextWindow, showBackground);

                    var fromWindow = Application.Current.MainWindow;
                    Application.Current.MainWindow = nextWindow;
                    OnWindowChanged(fromWindow, nextWindow);

                    tcs.TrySetResult(true);
                }
                catch (Exception ex)
                {
                    tcs.TrySetException(ex);
                }
            });

            // Because of ConfigureAwait(false), navigateView runs on whichever thread completes
            // this await, which may not be the UI thread.
            await tcs.Task.ConfigureAwait(false);

            navigateView?.Invoke();
        }

        public Task NavigateWindowAsync<TShellViewModel, TViewModel>(Action<TViewModel> initViewModel = null, Action<TShellViewModel> initShellViewModel = null, bool clearRouteStack = false, bool showBackground = false)
            where TShellViewModel : ShellViewModelBase
            where TViewModel : IRoutableViewModel
        {
            var tcs = new TaskCompletionSource<bool>();

            RxApp.MainThreadScheduler.Schedule(() =>
            {
                try
                {
                    // When the shown window already has this shell type, only the view inside it
                    // changes, through the IScreen registered for it.
                    if (_prevWindow != null && _prevWindow.DataContext.GetType() == typeof(TShellViewModel))
                    {
                        var hostScreen = Locator.Current.GetService<IScreen>();
                        if (hostScreen != null)
                        {
                            NavigateView(hostScreen, initViewModel, clearRouteStack);
                        }

                        _prevWindow.ShowAndActiveByWindowState(showBackground);
                        tcs.TrySetResult(true);
                        return;
                    }

                    var nextWindow = CreateWindowWithViewModel(initViewModel, initShellViewModel, clearRouteStack);
                    ShowNextWindow(nextWindow, showBackground);

                    var fromWindow = Application.Current.MainWindow;
                    Application.Current.MainWindow = nextWindow;
                    OnWindowChanged(fromWindow, nextWindow);

                    tcs.TrySetResult(true);
                }
                catch (Exception ex)
                {
                    tcs.TrySetException(ex);
                }
            });

            // Returned without awaiting; failures reach the caller only through this task.
            return tcs.Task;
        }

        public TViewModel NavigateView<TViewModel>(IScreen hostScreen, Action<TViewModel> initViewModel = null, bool clearRouteStack = false)
            where TViewModel : IRoutableViewModel
        {
            if (hostScreen == null)
            {
                throw new ArgumentNullException(nameof(hostScreen));
            }

            var currVm = hostScreen.Router.GetCurrentViewModel();
            // If the current view model is already exactly this type, it is returned as is, with
            // no navigation and no call to initViewModel.
            if (currVm?.GetType() == typeof(TViewModel))
            {
                return (TViewModel) currVm;
            }

            var nextVm = CreateViewModel(initViewModel);
            OnViewChanged(currVm, nextVm);

            if (clearRouteStack)
            {
                // In ReactiveUI, Execute returns a cold observable, and the Subscribe call is what
                // actually runs the navigation. NavigateAndReset also drops the back stack.
                hostScreen.Router.NavigateAndReset.Execute(nextVm).Subscribe();
            }
            else
            {
                hostScreen.Router.Navigate.Execute(nextVm).Subscribe();
            }

            return nextVm;
        }

        public TViewModel CreateViewModel<TViewModel>(Action<TViewModel> initViewModel = null)
        {
            var viewModel = _resolver.GetService<TViewModel>();
            // A null result means the type has no registration, and it becomes a
            // NavigateViewException.
            if (viewModel == null)
            {
                throw new NavigateViewException(typeof(TViewModel));
            }

            if (initViewModel != null)
            {
                initViewModel(viewModel);
            }

            return viewModel;
        }

        /// <summary>
        /// Same steps as the generic overload, for a type known only at run time.
        /// </summary>
        public object CreateViewModel(Type viewModelType, Action<object> initViewModel = null)
        {
            var viewModel = _resolver.GetService(viewModelType);
            if (viewModel == null)
            {
                throw new NavigateViewException(viewModelType);
            }

            if (initViewModel != null)
            {
                initViewModel(viewModel);
            }

            return viewModel;
        }

        public void ShowAdornerView(Func<IAdornerContentHostViewModel> adornerContentHostFactory, Type viewModelType, Action<object> initViewModel = null)
        {
            // The returned task is dropped, so this method returns before the action runs on the
            // UI thread. Nothing happens if no adorner view matches the current IScreen.
            InvokeAdornerActionAsync((v) =>
            {
                WriteLog($"[{nameof(ShowAdornerView)}] ViewModel: {viewModelType}");

                // A new content host and navigator are built when there is no navigator or the old
                // one reports empty. Otherwise the new view is pushed onto the adorner that is
                // already open.
                if (_adornerNavigator == null || (_adornerNavigator?.IsEmpty ?? false))
                {
                    var adornerContentHost = adornerContentHostFactory();
                    v.HostControl.SetAdornerContentHost(adornerContentHost);
                    v.HostControl.ShowAdorner();

                    _adornerNavigator = CreateAdornerNavigator(adornerContentHost);
                }

                _adornerNavigator?.Navigate(viewModelType, initViewModel);
            });
        }

        public void CloseAdornerView()
        {
            InvokeAdornerActionAsync((v) =>
            {
                var adornerContentHost = v.HostControl.GetAdornerContentHost();
                WriteLog($"[{nameof(CloseAdornerView)}] ViewModel: {adornerContentHost?.ContentViewModel?.GetType()}");

                // The host is detached and hidden before ClosedCommand runs.
                v.HostControl.SetAdornerContentHost(null);
                v.HostControl.HideAdorner();

                adornerContentHost?.ClosedCommand.Execute(null);
                // AdornerClosed is raised only when the host was actually showing content.
                if (adornerContentHost?.ContentViewModel != null)
                {
                    OnAdornerClosed();
                }

                // Only the navigator's contents are cleared. The field stays set, so
                // NavigateAdorner and NavigateBackAdorner do not throw after a close.
                _adornerNavigator?.Clear();
            });
        }

        public void NavigateAdorner<TViewModel>(Action<TViewModel> initViewModel = null)
            where TViewModel : NGPViewModelBase
        {
            // Throws until the first ShowAdornerView call has created a navigator.
            if (_adornerNavigator == null)
            {
                throw new InvalidOperationException("활성화 되어 있는 AdornerNavigator가 없습니다.");
            }

            _adornerNavigator.Navigate(initViewModel);
        }

        public void NavigateBackAdorner()
        {
            if (_adornerNavigator == null)
            {
                throw new InvalidOperationException("활성화 되어 있는 AdornerNavigator가 없습니다.");
            }

            _adornerNavigator.NavigateBack();
        }

        public bool NavigateBackWhile<T>()
        {
            if (_adornerNavigator == null)
            {
                throw new InvalidOperationException("활성화 되어 있는 AdornerNavigator가 없습니다.");
            }

            // Calls NavigateBack until Current is a T or the navigator reports empty. The return
            // value is the type test on whatever Current is at that point.
            while (!_adornerNavigator.IsEmpty && !(_adornerNavigator.Current is T))
            {
                _adornerNavigator.NavigateBack();
            }

            return _adornerNavigator.Current is T;
        }

        public bool IsAdornerVisible()
        {
            var adornerView = GetAdornerView();
            // False when no adorner view belongs to the current IScreen.
            return adornerView != null && adornerView.HostControl.IsAdornerVisible;
        }

        private async Task InvokeAdornerActionAsync(Action<IAdornerView> adornerViewAction)
        {
            var tcs = new TaskCompletionSource<bool>();
            // Swapping in the new source atomically and then waiting on the one it replaced turns
            // concurrent calls into a queue: each action starts only after the previous one has
            // finished.
            var prevTcs = Interlocked.Exchange(ref _adornerTaskCompletionSource, tcs);
            if (prevTcs != null)
            {
                await prevTcs.Task.ConfigureAwait(false);
            }

            RxApp.MainThreadScheduler.Schedule(() =>
            {
                try
                {
                    var adornerView = GetAdornerView();
                    if (adornerView != null)
                    {
                        adornerViewAction(adornerView);
                    }
                }
                finally
                {
                    tcs.TrySetResult(true);
                }
            });

            await tcs.Task.ConfigureAwait(false);
        }

        private IAdornerView GetAdornerView()
        {
            var hostScreen = Locator.Current.GetService<IScreen>();
            // The adorner view is matched by its DataContext being the shell view model registered
            // as IScreen.
            return AdornerViewHost.FindAdornerView(x => x.DataContext == hostScreen);
        }

        private AdornerViewNavigator CreateAdornerNavigator(IAdornerContentHostViewModel adornerContentHost)
        {
            // The host is also registered in the locator so that later lookups of
            // IAdornerContentHostViewModel return this host.
            Locator.CurrentMutable.Register(() => adornerContentHost, typeof(IAdornerContentHostViewModel));
            return new AdornerViewNavigator(adornerContentHost, this);
        }

        private Window CreateWindowWithViewModel<TShellViewModel, TViewModel>(Action<TViewModel> initViewModel, Action<TShellViewModel> initShellViewModel, bool clearRouteStack)
            where TShellViewModel : ShellViewModelBase
            where TViewModel : IRoutableViewModel
        {
            var nextWindow = CreateWindow(initShellViewModel);
            // CreateWindow set DataContext to the shell view model, so this cast recovers it to
            // serve as the IScreen for the first view.
            var nextShellViewModel = nextWindow.DataContext as TShellViewModel;
            _ = NavigateView(nextShellViewModel, initViewModel, clearRouteStack);

            return nextWindow;
        }

        private Window CreateWindow<TShellViewModel>(Action<TShellViewModel> initViewModel = null)
            where TShellViewModel : ShellViewModelBase
        {
            var nextShellViewModel = _resolver.GetService<TShellViewModel>();
            var nextWindow = _resolver.GetService<IViewFor<TShellViewModel>>();

            // Registered as IScreen before initViewModel runs and before the window type is
            // checked, so the registration remains even if the check below throws.
            Locator.CurrentMutable.Register(() => nextShellViewModel, typeof(IScreen));

            if (initViewModel != null)
            {
                initViewModel(nextShellViewModel);
            }

            nextWindow.ViewModel = nextShellViewModel;

            // The resolved view must be a WPF Window; anything else throws.
            if (!(nextWindow is Window window))
            {
                throw new InvalidOperationException($"윈도우가 정의되지 않았습니다. {nextWindow.GetType()}");
            }

            window.DataContext = nextShellViewModel;

            return window;
        }

        private void ShowNextWindow(Window nextWindow, bool showBackground)
        {
            // Having no previous window counts as visible, which takes the deferred branch with
            // nothing to close.
            var isVisible = _prevWindow?.IsVisible ?? true;
            if (isVisible)
            {
                // Closing the old window waits for the new window's Loaded event, so one of them
                // stays open the whole time.
                nextWindow.Loaded += (s, e) =>
                {
                    _prevWindow?.Close();
                    _prevWindow = nextWindow;
                };
            }
            else
            {
                _prevWindow?.Close();
                _prevWindow = nextWindow;
            }

            // In the deferred branch, _prevWindow still holds the old window here, so its state is
            // passed on. In the other branch it is already nextWindow itself.
            nextWindow.ShowAndActiveByPrevWindowState(_prevWindow, showBackground);
        }

        private void OnWindowChanged(Window fromWindow, Window toWindow)
        {
            var name1 = fromWindow?.GetType().Name ?? "(null)";
            var name2 = toWindow?.GetType().Name ?? "(null)";
            WriteLog("[OnWindowChanged] " + name1 + " -> " + name2);
        }

        private void OnViewChanged(IRoutableViewModel fromViewModel, IRoutableViewModel toViewModel)
        {
            var name1 = fromViewModel?.GetType().Name ?? "(null)";
            var name2 = toViewModel?.GetType().Name ?? "(null)";
            WriteLog("[OnViewChanged] " + name1 + " -> " + name2);
        }

        private void WriteLog(string message)
        {
            _logHandler.WriteLog("[NavigateService]" + message, LogType.Debug);
        }
    }
}
