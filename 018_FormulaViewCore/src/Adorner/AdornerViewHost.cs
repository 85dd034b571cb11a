/*
 * Keeps a static list of adorned controls that have opted in through the IsRegistered attached
 * property, so other code can ask whether any adorner is showing or find the view for a view
 * model. Setting the property to true only subscribes to Loaded. On that first Loaded the control
 * is wrapped in an AdornerView, which captures its owning Window, and an Unloaded handler is
 * attached that later removes it. Setting the property to false removes the control at once.
 * Lookups match by reference against the host control or against the owning window's DataContext.
 */
using Formula.View.Core.Exceptions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;

namespace Formula.View.Core.Adorner
{
    /// <summary>
    /// 애도너 AdornerView 구현 
    /// </summary>
    internal class AdornerView : IAdornerView
    {
        /// <summary>
        /// Captured once in the constructor, so DataContext and GetOwner reflect the window the
        /// control was in when it was wrapped.
        /// </summary>
        private readonly Window _window;

        public AdornerView(AdornedControl hostControl)
        {
            HostControl = hostControl ?? throw new ArgumentNullException(nameof(hostControl));
            // Window.GetWindow returns null when the control is not inside a window, which makes
            // DataContext and GetOwner null as well.
            _window = Window.GetWindow(hostControl);
        }

        public object DataContext => _window?.DataContext;
        public AdornedControl HostControl { get; }
        public Window GetOwner() => _window;
    }

    public static class AdornerViewHost
    {
        /// <summary>
        /// Shared by every registration and lookup, with no locking, so the attached-property and
        /// Loaded or Unloaded handlers are the only code that changes it.
        /// </summary>
        private static readonly List<IAdornerView> InternalViews = new List<IAdornerView>();

        public static readonly DependencyProperty IsRegisteredProperty =
            DependencyProperty.RegisterAttached(
                "IsRegistered", typeof(bool), typeof(AdornerViewHost), 
                new PropertyMetadata(false, OnIsRegisteredChanged));

        /// <summary>
        /// This propety change handling fires when the property changes.
        /// </summary>
        private static void OnIsRegisteredChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // 디자인 모드에서는 등록을 하면 에러가 발생하기 때문에 체크한다.
            if (DesignerProperties.GetIsInDesignMode(d))
                return;

            // Setting the property on any other element type throws, outside design mode.
            if (!(d is AdornedControl source))
                throw new NotSupportedException("AdornedControl 타입만 지원합니다.");

            // See if we're registering or unregistering.
            if ((bool)e.NewValue)
                Register(source);
            else
                UnRegister(source);
        }

        /// <summary>
        /// Removes the source from the internal dictionary, if necessary.
        /// </summary>
        private static void UnRegister(FrameworkElement source)
        {
            // Matches by reference, and only the first matching entry is removed.
            var item = InternalViews.Find(x => x.HostControl == source);

            if (item != null)
                InternalViews.Remove(item);
        }

        /// <summary>
        /// Registers an item with this class in order to be informed when an
        /// item's Loaded event is fired.
        /// </summary>
        private static void Register(AdornedControl adorner)
        {
            // Registration waits for Loaded so that AdornerView is built once the control sits in
            // its window.
            adorner.Loaded += LateRegister;
        }

        private static void LateRegister(object sender, RoutedEventArgs e)
        {
            if (!(e.Source is FrameworkElement fe))
                return;

            // Detached first, so a later Loaded of the same control does not reach the duplicate
            // check below.
            fe.Loaded -= LateRegister;
            fe.Unloaded += LateUnRegister;

            // A control already present in the list makes this throw instead of being added twice.
            if (InternalViews.Any(x => x.HostControl == fe))
                throw new AlreadyRegisteredException("이미 등록된 Adorner 입니다.");

            // Only AdornedControls subscribe this handler in Register, so the cast yields the
            // control here.
            InternalViews.Add(new AdornerView(fe as AdornedControl));
        }

        private static void LateUnRegister(object sender, RoutedEventArgs e)
        {
            if (!(e.Source is FrameworkElement fe))
                return;

            fe.Unloaded -= LateUnRegister;
            UnRegister(fe);
        }

        [AttachedPropertyBrowsableForType(typeof(DependencyObject))]
        public static bool GetIsRegistered(DependencyObject dp) => (bool)(dp?.GetValue(IsRegisteredProperty) ?? false);

        public static void SetIsRegistered(DependencyObject dp, bool value)
        {
            // A null object is ignored.
            dp?.SetValue(IsRegisteredProperty, value);
        }

        /// <summary>
        /// IAdornerView 표시 여부
        /// </summary>
        public static bool IsAdornerVisible()
        {
            // True as soon as one registered host reports its adorner as visible; false for an
            // empty list.
            return InternalViews.FirstOrDefault(x => x.HostControl.IsAdornerVisible) != null;
        }

        /// <summary>
        /// AdronerView 찾기
        /// </summary>
        /// <param name="predicate"></param>
        public static IAdornerView FindAdornerView(Predicate<IAdornerView> predicate)
        {
            // Returns the first match, or null when none matches.
            return InternalViews.Find(predicate);
        }

        /// <summary>
        /// AdronerView 찾기
        /// </summary>
        /// <param name="viewModel"></param>
        public static IAdornerView FindAdornerView(NGPViewModelBase viewModel)
        {
            // Compares by reference with the window's DataContext, so several adorners in one
            // window all match the same view model and the first registered one is returned.
            return InternalViews.FirstOrDefault(v => v.DataContext == viewModel);
        }
    }
}
