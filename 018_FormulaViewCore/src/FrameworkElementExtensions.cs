/*
 * Attaches the view model activator registered for TViewModel to a WPF element and can forward the
 * activator's errors to a callback.
 */
using System;
using System.Windows;
using Splat;

namespace Formula.View.Core
{
    public static class FrameworkElementExtensions
    {
        public static void BindActivation<TViewModel>(this FrameworkElement element, Action<System.IO.ErrorEventArgs> errorAction)
            where TViewModel : class
        {
            var activator = Locator.Current.GetService<IViewModelActivator<TViewModel>>();
            if (activator == null)
            {
                return;
            }

            if (errorAction != null)
            {
                activator.ErrorOccurred += (s, e) => errorAction(e);
            }

            // Started without awaiting, so this method returns as soon as handling begins.
            activator.HandleAsync(element);
        }
    }
}
