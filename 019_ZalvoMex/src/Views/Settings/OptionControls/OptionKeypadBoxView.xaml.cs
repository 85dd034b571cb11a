/*
 * A settings row for entering a shortcut key. It declares three fixed static key sets: modifiers
 * (left and right Shift, Ctrl and Alt), keys to ignore (Tab) and keys to block (numeric keypad,
 * IME and media keys). Beside the Title and ShortcutKey dependency properties, it keeps a working
 * list of keys, a pending new shortcut and a handler for key-pad changes.
 */
namespace ZalvoMex.Views.Settings.OptionControls
{
    #region Using Directives

    using ZalvoMex.PurpleInput;
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Input;
    using System.Windows.Media.Animation;
    using Formula.Domain;
    using ZalvoMex.ViewModels;
    using ZalvoMex.Views.Bases;
    using ReactiveUI;
    using System.Reactive;
    using System.Reactive.Disposables;
    using System.Reactive.Linq;
    using System.Windows.Markup;
    using Formula.View.Core;

    #endregion

    /// <summary>
    /// OptionKeypadBoxView.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class OptionKeypadBoxView : OptionKeypadBoxViewBase , IComponentConnector
    {
        public OptionKeypadBoxView()
        {
            InitializeComponent();
        }

        #region Static Fields

        /// <summary>
        /// Holds six keys. Both sides of each modifier are listed because WPF reports the left and
        /// right variants as separate Key values.
        /// </summary>
        private static readonly IEnumerable<Key> _modifierKeys = new Key[]
        {
            Key.LeftShift,
            Key.RightShift,
            Key.LeftCtrl,
            Key.RightCtrl,
            Key.LeftAlt,
            Key.RightAlt
        };

        /// <summary>
        /// Holds only Tab.
        /// </summary>
        private static readonly IEnumerable<Key> _ignoreKeys = new Key[]
        {
            Key.Tab,
        };
            #endregion
        /// <summary>
        /// Grouped as numeric keypad keys (including NumLock and the operator keys), then IME
        /// conversion keys, then four media keys.
        /// </summary>
        private static readonly IEnumerable<Key> _blockKeys = new Key[]
        {
            //넘버
            Key.NumLock,
            Key.Multiply,
            Key.Add,
            Key.Subtract,
            Key.Divide,
            Key.Decimal,
            Key.NumPad0,
            Key.NumPad1,
            Key.NumPad2,
            Key.NumPad3,
            Key.NumPad4,
            Key.NumPad5,
            Key.NumPad6,
            Key.NumPad7,
            Key.NumPad8,
            Key.NumPad9,
            //한영
            Key.ImeConvert,
            Key.ImeNonConvert,
            Key.ImeAccept,
            Key.ImeModeChange,
            Key.ImeProcessed,

            Key.MediaNextTrack,
            Key.MediaPlayPause,
            Key.MediaPreviousTrack,
            Key.MediaStop
        };

        #region Setting properties

        /// <summary>
        /// Option Control Title, 빈값일경우 Control이 보이지 않게 설정됩니다.
        /// </summary>
        public static readonly DependencyProperty TitleProperty =
            DependencyProperty.Register(nameof(Title), typeof(string), typeof(OptionKeypadBoxView), new PropertyMetadata(null));

        /// <summary>
        /// Option Control에서 Selected Item의 결과값
        /// </summary>
        public static readonly DependencyProperty ShortcutKeyProperty =
            DependencyProperty.Register(nameof(ShortcutKey), typeof(ShortcutKey), typeof(OptionKeypadBoxView), new PropertyMetadata(null));

        #endregion

        /// <summary>
        /// Readonly, so the list reference cannot be replaced after construction, though the list's
        /// contents can still change.
        /// </summary>
        private readonly IList<Key> _keySet;
        /// <summary>
        /// Kept separate from the ShortcutKey dependency property, so a key being entered can
        /// differ from the value that is bound.
        /// </summary>
        private ShortcutKey _newShortcutKey;
        private EventHandler<KeyPadChangingEventArgs> _keyPadChanging;

        public string Title
        {
            get => (string)GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }

        /// <summary>
        /// Starts null, so any reader must allow for no shortcut having been set.
        /// </summary>
        public ShortcutKey ShortcutKey
        {
            get => (ShortcutKey)GetValue(ShortcutKeyProperty);
            set => SetValue(ShortcutKeyProperty, value);
        }
    }
}
