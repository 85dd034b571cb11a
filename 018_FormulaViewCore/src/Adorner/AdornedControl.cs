using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using ReactiveUI;

namespace Formula.View.Core.Adorner
{
    /// <summary>
    /// Content control that shows an overlay over its content. The overlay is the view that
    /// ReactiveUI's view locator finds for the adorner content host view model.
    /// </summary>
    public class AdornedControl : ContentControl
    {
        public static readonly DependencyProperty IsAdornerVisibleProperty = DependencyProperty.Register(
            nameof(IsAdornerVisible), typeof(bool), typeof(AdornedControl),
            new PropertyMetadata(false, (d, e) => ((AdornedControl)d).UpdateAdorner()));

        private IAdornerContentHostViewModel _adornerContentHost;
        private FrameworkElement _adornerContentView;
        private OverlayAdorner _adorner;

        public bool IsAdornerVisible
        {
            get => (bool)GetValue(IsAdornerVisibleProperty);
            set => SetValue(IsAdornerVisibleProperty, value);
        }

        public void ShowAdorner() => IsAdornerVisible = true;

        public void HideAdorner() => IsAdornerVisible = false;

        public IAdornerContentHostViewModel GetAdornerContentHost() => _adornerContentHost;

        public void SetAdornerContentHost(IAdornerContentHostViewModel adornerContentHost)
        {
            _adornerContentHost = adornerContentHost;
            _adornerContentView = null;
            if (adornerContentHost != null && ViewLocator.Current.ResolveView(adornerContentHost) is FrameworkElement view)
            {
                ((IViewFor)view).ViewModel = adornerContentHost;
                _adornerContentView = view;
            }

            UpdateAdorner();
        }

        private void UpdateAdorner()
        {
            var layer = AdornerLayer.GetAdornerLayer(this);
            if (_adorner != null)
            {
                layer?.Remove(_adorner);
                _adorner.ReleaseChild();
                _adorner = null;
            }

            if (IsAdornerVisible && _adornerContentView != null && layer != null)
            {
                _adorner = new OverlayAdorner(this, _adornerContentView);
                layer.Add(_adorner);
            }
        }

        /// <summary>
        /// Lays one element over the whole adorned control.
        /// </summary>
        private sealed class OverlayAdorner : System.Windows.Documents.Adorner
        {
            private readonly FrameworkElement _child;

            public OverlayAdorner(UIElement adornedElement, FrameworkElement child) : base(adornedElement)
            {
                _child = child;
                AddLogicalChild(child);
                AddVisualChild(child);
            }

            /// <summary>
            /// Frees the element so a later overlay can show it again.
            /// </summary>
            public void ReleaseChild()
            {
                RemoveVisualChild(_child);
                RemoveLogicalChild(_child);
            }

            protected override int VisualChildrenCount => 1;

            protected override Visual GetVisualChild(int index) => _child;

            protected override Size MeasureOverride(Size constraint)
            {
                _child.Measure(AdornedElement.RenderSize);
                return AdornedElement.RenderSize;
            }

            protected override Size ArrangeOverride(Size finalSize)
            {
                _child.Arrange(new Rect(finalSize));
                return finalSize;
            }
        }
    }
}
