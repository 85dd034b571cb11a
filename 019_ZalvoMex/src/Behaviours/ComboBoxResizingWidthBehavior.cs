using System.Windows.Interactivity;
using ReactiveUI;
using System;
using System.Collections.Generic;
using System.Reactive.Linq;
using System.Reactive.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;

namespace ZalvoMex.Behaviours
{
    /// <summary>
    /// Combobox item에 화살표부분 만큼 더 Width를 넓어야합니다.
    /// 그러지 않으면, 텍스트가 겹칩니다.
    /// </summary>
    public class ComboBoxResizingWidthBehavior : Behavior<FrameworkElement>
    {
        private const int ExpanderArrowAreaWidth = 33;

        private IEnumerable<ComboBox> _comboBoxes;
        /// <summary>
        /// Holds the subscription. Dispose it on detach so it does not outlive the element.
        /// </summary>
        private IDisposable _disposable;
        private bool _isFound;
    }
}
