// Stand-in for the PubSub package's Hub (not served by NuGet here): an in-process publish/subscribe hub.
// Only the members Formula.States calls. A handler subscribed for type T receives every publish whose
// static type is T or derives from T; subscribers are compared with Equals.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace PubSub
{
    public class Hub
    {
        private sealed class Handler
        {
            public object Subscriber;
            public Type Type;
            public Delegate Action;
        }

        private readonly List<Handler> _handlers = new List<Handler>();
        private readonly object _locker = new object();

        public void Subscribe<T>(object subscriber, Action<T> handler) => Add(subscriber, typeof(T), handler);

        public void Subscribe<T>(object subscriber, Func<T, Task> handler) => Add(subscriber, typeof(T), handler);

        public void Unsubscribe()
        {
            lock (_locker)
            {
                _handlers.Clear();
            }
        }

        public void Unsubscribe(object subscriber)
        {
            lock (_locker)
            {
                _handlers.RemoveAll(h => Equals(h.Subscriber, subscriber));
            }
        }

        /// <summary>
        /// A null handler removes every handler of type T for the subscriber.
        /// </summary>
        public void Unsubscribe<T>(object subscriber, Action<T> handler = null)
        {
            lock (_locker)
            {
                _handlers.RemoveAll(h => Equals(h.Subscriber, subscriber)
                                         && h.Type == typeof(T)
                                         && (handler == null || Equals(h.Action, handler)));
            }
        }

        public void Publish<T>(T data = default(T))
        {
            foreach (var handler in Matching<T>())
            {
                if (handler is Action<T> action)
                {
                    action(data);
                }
                else if (handler is Func<T, Task> func)
                {
                    func(data);
                }
            }
        }

        public async Task PublishAsync<T>(T data = default(T))
        {
            foreach (var handler in Matching<T>())
            {
                if (handler is Action<T> action)
                {
                    action(data);
                }
                else if (handler is Func<T, Task> func)
                {
                    await func(data).ConfigureAwait(false);
                }
            }
        }

        private void Add(object subscriber, Type type, Delegate action)
        {
            if (action == null) throw new ArgumentNullException(nameof(action));
            lock (_locker)
            {
                _handlers.Add(new Handler { Subscriber = subscriber, Type = type, Action = action });
            }
        }

        private List<Delegate> Matching<T>()
        {
            lock (_locker)
            {
                return _handlers.Where(h => h.Type.IsAssignableFrom(typeof(T))).Select(h => h.Action).ToList();
            }
        }
    }
}
