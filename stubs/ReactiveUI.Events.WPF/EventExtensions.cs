// Stand-in for ReactiveUI.Events.WPF (not served by NuGet here): the generated `Events()` extension
// for the control types 019 uses, ButtonBase's Click only.
using System.Reactive.Linq;
using System.Windows.Controls.Primitives;

namespace System.Windows.Controls
{
    public static class EventExtensions
    {
        public static RxButtonBaseEvents Events(this ButtonBase item) => new RxButtonBaseEvents(item);
    }

    public class RxButtonBaseEvents
    {
        private readonly ButtonBase _data;

        public RxButtonBaseEvents(ButtonBase data)
        {
            _data = data;
        }

        public IObservable<RoutedEventArgs> Click => Observable
            .FromEvent<RoutedEventHandler, RoutedEventArgs>(
                eventHandler => (sender, e) => eventHandler(e),
                x => _data.Click += x,
                x => _data.Click -= x);
    }
}
