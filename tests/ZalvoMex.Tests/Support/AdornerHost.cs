using System;
using Formula.View.Core;
using Splat;
using ZalvoMex.ViewModels;

namespace ZalvoMex.Tests.Support
{
    /// <summary>
    /// The program's content host of the views over the window, shown as 018's NavigateService
    /// shows it (WPF, which cannot load here): the view model the container makes for the view is
    /// the host's content, then it is initialised. Registered as the one host, it holds the view
    /// shown last (Shown, once initialised).
    /// </summary>
    internal sealed class AdornerHost : AdornerContentHostViewModel
    {
        public AdornerHost() : base(null)
        {
        }

        public NGPViewModelBase Shown { get; private set; }

        public T Content<T>() where T : NGPViewModelBase => Xunit.Assert.IsType<T>(Shown);

        protected override void ShowAdornerView(Type viewModelType, Action<object> initViewModel)
        {
            var viewModel = (NGPViewModelBase) Locator.Current.GetService(viewModelType);
            ContentViewModel = viewModel;
            initViewModel(viewModel);
            Shown = viewModel;
        }
    }
}
