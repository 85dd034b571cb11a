/*
 * Runs the registered front views one after another. Each view is asked whether it needs to show;
 * if so, its pre-show, show and post-show steps are awaited in that order. StatusChanged reports
 * Showing when the first view shows, then Finished or Skip when the run ends with or without any
 * view shown. A new run or Clear cancels the earlier run's token. That run stops at its next check
 * between steps, not in the middle of a view, and raises no final status.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Formula.Services.Log.Handlers;
using ZalvoMex.ViewModels;

namespace ZalvoMex.Services
{
    public interface IFrontViewController
    {
        FrontViewStatus Status { get; }

        event EventHandler<FrontViewStatusArgs> StatusChanged;

        void Register(params IFrontViewModel[] viewModels);

        void UnRegisterAll();

        Task ShowFrontViewsAsync();

        void CloseFrontView();

        void Clear();
    }

    public class FrontViewController : IDisposable, IFrontViewController
    {
        private readonly List<IFrontViewModel> _controlViewModels;
        private readonly ILogHandler _logHandler;

        private CancellationTokenSource _cts;
        private bool _disposed;
        private EventHandler<FrontViewStatusArgs> _statusChanged;
        private FrontViewStatus _status;
        private IFrontViewModel _showingViewModel;

        public FrontViewController(ILogHandler logHandler)
        {
            _logHandler = logHandler;
            _controlViewModels = new List<IFrontViewModel>();
        }

        public FrontViewStatus Status => _status;

        public event EventHandler<FrontViewStatusArgs> StatusChanged
        {
            add => _statusChanged += value;
            remove => _statusChanged -= value;
        }

        public void Register(params IFrontViewModel[] viewModels)
        {
            _controlViewModels.AddRange(viewModels);
        }

        public void UnRegisterAll()
        {
            _controlViewModels.Clear();
        }

        public async Task ShowFrontViewsAsync()
        {
            _cts?.Cancel();
            _cts = new CancellationTokenSource();
            var token = _cts.Token;
            var shown = false;
            // Iterates a copy, so Register or UnRegisterAll during an awaited step does not break
            // the loop; such changes apply from the next run.
            foreach (var viewModel in _controlViewModels.ToArray())
            {
                if (token.IsCancellationRequested)
                    return;
                if (!await viewModel.CheckIfNeedShowAsync())
                    continue;
                // Checked again because the run may have been cancelled while CheckIfNeedShowAsync
                // was being awaited.
                if (token.IsCancellationRequested)
                    return;
                if (!shown)
                    SetStatus(FrontViewStatus.Showing);
                shown = true;
                _logHandler?.WriteLog($"[{nameof(ShowFrontViewsAsync)}] {viewModel.GetType().Name}");
                await viewModel.PreShowAsync();
                // Set only during the ShowAsync step, so CloseFrontView reaches only the view
                // being shown, not one in its pre-show or post-show step.
                _showingViewModel = viewModel;
                await viewModel.ShowAsync();
                _showingViewModel = null;
                await viewModel.PostShowAsync();
            }
            // Example: three views where none needs to show give Skip; if one shows, the run gives
            // Showing and then Finished.
            if (!token.IsCancellationRequested)
                SetStatus(shown ? FrontViewStatus.Finished : FrontViewStatus.Skip);
        }

        public void CloseFrontView()
        {
            _showingViewModel?.Close();
        }

        public void Clear()
        {
            _cts?.Cancel();
            CloseFrontView();
            // Ready is raised even when no run was in progress.
            SetStatus(FrontViewStatus.Ready);
        }

        public void Dispose()
        {
            if (_disposed)
                return;
            _disposed = true;
            _cts?.Cancel();
            _cts?.Dispose();
            // Dropping the handlers means no status event reaches subscribers after disposal.
            _statusChanged = null;
        }

        private void SetStatus(FrontViewStatus status)
        {
            _status = status;
            // Handlers run synchronously on the thread that changed the status.
            _statusChanged?.Invoke(this, new FrontViewStatusArgs(status));
        }
    }

    public enum FrontViewStatus
    {
        Ready,
        Skip,
        Showing,
        Finished
    }

    public class FrontViewStatusArgs : EventArgs
    {
        private readonly FrontViewStatus _status;

        public FrontViewStatusArgs(FrontViewStatus status)
        {
            _status = status;
        }

        public FrontViewStatus Status => _status;
    }
}
