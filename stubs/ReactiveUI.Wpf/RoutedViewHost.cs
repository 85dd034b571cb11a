// Stand-in for ReactiveUI.WPF's RoutedViewHost (ReactiveUI.WPF package, not served here): shows the view
// for the current view model of a RoutingState, found through the view locator, or nothing when the
// navigation stack is empty.
using System;
using System.Windows;
using System.Windows.Controls;

namespace ReactiveUI
{
    public class RoutedViewHost : ContentControl, IActivatableView
    {
        public static readonly DependencyProperty RouterProperty = DependencyProperty.Register(
            nameof(Router), typeof(RoutingState), typeof(RoutedViewHost), new PropertyMetadata(null, OnRouterChanged));

        private IDisposable _routerSubscription;

        public RoutingState Router
        {
            get => (RoutingState)GetValue(RouterProperty);
            set => SetValue(RouterProperty, value);
        }

        private static void OnRouterChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var host = (RoutedViewHost)d;
            host._routerSubscription?.Dispose();
            host._routerSubscription = (e.NewValue as RoutingState)?.CurrentViewModel.Subscribe(host.ShowView);
        }

        private void ShowView(IRoutableViewModel viewModel)
        {
            if (viewModel == null)
            {
                Content = null;
                return;
            }

            var view = ViewLocator.Current.ResolveView(viewModel)
                       ?? throw new Exception($"Couldn't find view for '{viewModel}'.");
            view.ViewModel = viewModel;
            Content = view;
        }
    }
}
