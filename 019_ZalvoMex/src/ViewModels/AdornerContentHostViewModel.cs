using System;
using System.Reactive.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Formula.View.Core;
using Formula.View.Core.Adorner;
using ZalvoMex.Handlers;
using ZalvoMex.Models;
using ZalvoMex.Properties;
using ZalvoMex.Services;
using System.Reactive.Subjects;
using ReactiveUI;
using Splat;

namespace ZalvoMex.ViewModels
{
	/// <summary>
	/// [20.08.21] 컨탠츠 Host ViewModel - <see cref="AdornerContentHost.xaml"/>
	/// </summary>
	public class AdornerContentHostViewModel : NGPViewModelBase, IAdornerContentHostViewModel
	{
		private readonly INavigateService _navigateService;
		/// <summary>
		/// Emits once the content host closes; the value says whether it was closed by the close
		/// button.
		/// </summary>
		private readonly Subject<bool> _onClosed=new Subject<bool>();
		private NGPViewModelBase _contentViewModel;
		private int _height;
		private bool _isCloseClicked;
        private bool _showClose;
		private int _width;
		/// <summary>
		/// When false, closing is blocked even if the close button is shown.
		/// </summary>
		private bool _canClose;
		private readonly ICommand _clickCommand;
		private ICommand _closeCommand;

        public AdornerContentHostViewModel(INavigateService navigateService)
        {
            _navigateService = navigateService;
            _canClose = true;
            _closeCommand = ReactiveCommand.Create(() =>
            {
                if (!_canClose)
                    return;

                _isCloseClicked = true;
                _navigateService?.CloseAdornerView();
            });
            ClosedCommand = ReactiveCommand.Create(() =>
            {
                _onClosed.OnNext(_isCloseClicked);
                _isCloseClicked = false;
            });
        }

        public bool ShowClose
        {
            get => _showClose;
            set => this.RaiseAndSetIfChanged(ref _showClose, value);
        }

        public bool CanClose
        {
            get => _canClose;
            set => this.RaiseAndSetIfChanged(ref _canClose, value);
        }

        /// <summary>
        /// Closes the host through the navigate service, unless CanClose is false.
        /// </summary>
        public ICommand CloseCommand => _closeCommand;

        /// <summary>
        /// Run once the host has closed: tells Closed whether the close button did it.
        /// </summary>
        public ICommand ClosedCommand { get; }

        public IObservable<bool> Closed => _onClosed.AsObservable();

        public int Width
        {
            get => _width;
            set => this.RaiseAndSetIfChanged(ref _width, value);
        }

        public int Height
        {
            get => _height;
            set => this.RaiseAndSetIfChanged(ref _height, value);
        }

        public NGPViewModelBase ContentViewModel
        {
            get => _contentViewModel;
            set => this.RaiseAndSetIfChanged(ref _contentViewModel, value);
        }

        /// <summary>
        /// Opens the view model's view over the main window, in a content host the container makes
        /// (or on the overlay already open, as 018's NavigateService does); the task gives the view
        /// model once it is shown and initialised. The opener says whether the host shows its close
        /// button (a view with no close of its own).
        /// </summary>
        public static Task<TViewModel> ShowAsync<TViewModel>(Action<TViewModel> initViewModel = null, bool showClose = false) where TViewModel : NGPViewModelBase
        {
            var shown = new TaskCompletionSource<TViewModel>(TaskCreationOptions.RunContinuationsAsynchronously);
            var host = Locator.Current.GetService<AdornerContentHostViewModel>();
            host.ShowClose = showClose;
            host.ShowAdornerView(typeof(TViewModel), viewModel =>
            {
                try
                {
                    initViewModel?.Invoke((TViewModel) viewModel);
                    shown.TrySetResult((TViewModel) viewModel);
                }
                catch (Exception e)
                {
                    shown.TrySetException(e);
                }
            });
            return shown.Task;
        }

        /// <summary>
        /// The overlay opens on the UI thread, over the adorner of the window's screen (WPF).
        /// </summary>
        protected virtual void ShowAdornerView(Type viewModelType, Action<object> initViewModel)
        {
            _navigateService.ShowAdornerView(() => this, viewModelType, initViewModel);
        }
	}
}
