/*
 * Observable wrapper that pairs a value with a selected flag.
 */
using ReactiveUI;

namespace ZalvoMex.Models
{
    public class SelectableItem<T> : ReactiveObject
    {
        private bool _isSelected;
        private T _value;
    }
}
