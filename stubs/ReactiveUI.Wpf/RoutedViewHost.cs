// Stand-in for ReactiveUI.WPF's RoutedViewHost (ReactiveUI.WPF package, not served here): shows the view
// for the current view model of a RoutingState, found through the view locator, or DefaultContent when
// the navigation stack is empty.
using System;
using System.Windows;
using System.Windows.Controls;

namespace ReactiveUI
{
    public class RoutedViewHost : ContentControl, IActivatableView
    {
        public static readonly DependencyProperty RouterProperty = DependencyProperty.Register(
            nameof(Router), typeof(RoutingState), typeof(RoutedViewHost), new PropertyMetadata(null, OnRouterChanged));

        public static readonly DependencyProperty DefaultContentProperty = DependencyProperty.Register(
            nameof(DefaultContent), typeof(object), typeof(RoutedViewHost), new PropertyMetadata(null));

        private IDisposable _routerSubscription;

        public RoutingState Router
        {
            get => (RoutingState)GetValue(RouterProperty);
            set => SetValue(RouterProperty, value);
        }

        public object DefaultContent
        {
            get => GetValue(DefaultContentProperty);
            set => SetValue(DefaultContentProperty, value);
        }

        public string ViewContract { get; set; }

        public IViewLocator ViewLocator { get; set; }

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
                Content = DefaultContent;
                return;
            }

            var view = (ViewLocator ?? ReactiveUI.ViewLocator.Current).ResolveView(viewModel, ViewContract)
                       ?? throw new Exception($"Couldn't find view for '{viewModel}'.");
            view.ViewModel = viewModel;
            Content = view;
        }
    }
}
