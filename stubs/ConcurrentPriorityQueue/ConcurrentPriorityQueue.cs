// Stand-in for DataStructures.ConcurrentPriorityQueue<T> from the ConcurrentPriorityQueue package (not served
// by NuGet here). Only the members Formula.States calls: a thread-safe priority queue whose enumeration runs
// in dequeue order, the greatest item (by CompareTo) first; items of equal priority keep their arrival order.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace DataStructures
{
    public class ConcurrentPriorityQueue<T> : IEnumerable<T>, IDisposable
        where T : IComparable<T>
    {
        private readonly List<T> _items = new List<T>();
        private readonly object _sync = new object();

        public void Add(T item)
        {
            lock (_sync)
            {
                var index = _items.FindIndex(x => x.CompareTo(item) < 0);
                _items.Insert(index < 0 ? _items.Count : index, item);
            }
        }

        public bool Remove(T item)
        {
            lock (_sync)
            {
                return _items.Remove(item);
            }
        }

        public void Clear()
        {
            lock (_sync)
            {
                _items.Clear();
            }
        }

        /// <summary>
        /// Enumerates a snapshot, so the queue may change while it is read.
        /// </summary>
        public IEnumerator<T> GetEnumerator()
        {
            lock (_sync)
            {
                return _items.ToList().GetEnumerator();
            }
        }

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        public void Dispose()
        {
            Clear();
        }
    }
}
