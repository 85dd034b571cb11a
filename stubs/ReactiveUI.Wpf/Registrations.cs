// Stand-in for ReactiveUI.WPF's platform registrations (ReactiveUI.WPF package, not served here).
// ReactiveUI loads ReactiveUI.Wpf.Registrations by name at start-up. It registers how WPF views report
// activation (Loaded/Unloaded), how dependency properties are observed, and the dispatcher as the main
// thread scheduler.
using System;
using Expression = System.Linq.Expressions.Expression;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Windows;
using System.Windows.Threading;
using Splat;

namespace ReactiveUI.Wpf
{
    public class Registrations : IWantsToRegisterStuff
    {
        public void Register(Action<Func<object>, Type> registerFunction)
        {
            registerFunction(() => new ActivationForViewFetcher(), typeof(IActivationForViewFetcher));
            registerFunction(() => new DependencyObjectObservableForProperty(), typeof(ICreatesObservableForProperty));

            if (!ModeDetector.InUnitTestRunner())
            {
                RxApp.MainThreadScheduler = new WaitForDispatcherScheduler(() => DispatcherScheduler.Current);
            }
        }
    }

    /// <summary>A FrameworkElement is active from Loaded until Unloaded.</summary>
    public class ActivationForViewFetcher : IActivationForViewFetcher
    {
        public int GetAffinityForView(Type view) => typeof(FrameworkElement).IsAssignableFrom(view) ? 10 : 0;

        public IObservable<bool> GetActivationForView(IActivatableView view)
        {
            if (!(view is FrameworkElement fe))
                return Observable.Empty<bool>();

            var loaded = Observable.FromEventPattern<RoutedEventHandler, RoutedEventArgs>(
                h => fe.Loaded += h, h => fe.Loaded -= h).Select(_ => true);
            var unloaded = Observable.FromEventPattern<RoutedEventHandler, RoutedEventArgs>(
                h => fe.Unloaded += h, h => fe.Unloaded -= h).Select(_ => false);

            return loaded.Merge(unloaded).StartWith(fe.IsLoaded).DistinctUntilChanged();
        }
    }

    /// <summary>Observes a dependency property (one declared as NameProperty) through its descriptor.</summary>
    public class DependencyObjectObservableForProperty : ICreatesObservableForProperty
    {
        public int GetAffinityForObject(Type type, string propertyName, bool beforeChanged = false)
        {
            if (!typeof(DependencyObject).IsAssignableFrom(type))
                return 0;

            return FindDependencyProperty(type, propertyName) != null ? 6 : 0;
        }

        public IObservable<IObservedChange<object, object>> GetNotificationForProperty(
            object sender, Expression expression, string propertyName, bool beforeChanged = false, bool suppressWarnings = false)
        {
            var type = sender.GetType();
            var dependencyProperty = FindDependencyProperty(type, propertyName)
                                     ?? throw new ArgumentException($"{type.FullName}.{propertyName} is not a dependency property.");
            var descriptor = System.ComponentModel.DependencyPropertyDescriptor.FromProperty(dependencyProperty, type);

            return Observable.Create<IObservedChange<object, object>>(observer =>
            {
                EventHandler handler = (o, e) => observer.OnNext(new ObservedChange<object, object>(sender, expression, default));
                descriptor.AddValueChanged(sender, handler);
                return () => descriptor.RemoveValueChanged(sender, handler);
            });
        }

        private static DependencyProperty FindDependencyProperty(Type type, string propertyName)
        {
            for (var t = type; t != null; t = t.BaseType)
            {
                var field = t.GetField(propertyName + "Property",
                    System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.FlattenHierarchy);
                if (field?.GetValue(null) is DependencyProperty dp)
                    return dp;
            }

            return null;
        }
    }
}
