/*
 * Shell view model owning a ReactiveUI RoutingState. Navigate and NavigateBack execute the
 * router's commands and subscribe, so each call runs straight away. Clear empties the navigation
 * stack directly.
 */
using ReactiveUI;
using System;
using System.Reactive;

namespace Formula.View.Core
{
    public class ShellViewModelBase : NGPViewModelBase, IShellViewModel
    {
        public RoutingState Router { get; } = new RoutingState();

        public void Navigate(IRoutableViewModel navigateViewModel) => Router.Navigate.Execute(navigateViewModel).Subscribe();
        public void NavigateBack() => Router.NavigateBack.Execute(Unit.Default).Subscribe();
        public void Clear() => Router.NavigationStack.Clear();
    }
}
