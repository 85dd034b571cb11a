/*
 * An observable list of nullable digits with a fixed size, a current index, a lock and an initial
 * value.
 */
using System.Collections.ObjectModel;

namespace ZalvoMex.Models
{
    public class NumericPassword : ObservableCollection<int?>
    {
        private const int WaitingValue = -1;
        private readonly int? _initValue;
        private readonly object _lock;
        private readonly int _size;
        private int _currentIndex;
    }
}
