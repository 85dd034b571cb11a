/*
 * Shows a view model's content in a host: each time the bound view model's content view model
 * changes, a matching view is resolved through the view locator, given that view model and placed
 * in the content host.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Formula.View.Core;
using ReactiveUI;
using ZalvoMex.Views.Bases;

namespace ZalvoMex.Views;

public partial class AdornerContentHostView : AdornerContentHostViewBase
{
    public AdornerContentHostView()
    {
        InitializeComponent();
        // The host's content shows in the view the view locator finds for it.
        this.WhenAnyValue(x => x.ViewModel.ContentViewModel).Subscribe(ShowContent);
    }

    private NGPViewModelBase _currentViewModel;

    private void ShowContent(NGPViewModelBase viewModel)
    {
        // When the same instance arrives again, the method returns early, so the shown view is
        // kept and not resolved again.
        if (ReferenceEquals(viewModel, _currentViewModel))
            return;

        _currentViewModel = viewModel;
        // A null view model clears the host, and a view model with no resolvable view also leaves
        // the host empty.
        var view = viewModel == null ? null : ViewLocator.Current.ResolveView(viewModel);
        if (view != null)
            view.ViewModel = viewModel;
        ContentHost.Content = view;
    }
}
