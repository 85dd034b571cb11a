/*
 * A settings row that offers enum values in a combo box. Type carries the enum's System.Type,
 * SelectedItem holds the chosen value boxed as Enum, ItemsSource supplies the choices and
 * IsComboBoxEnabled controls whether the box can be used. The title starts null. Every wrapper
 * property only calls GetValue or SetValue, so XAML bindings and code-behind see the same values.
 */
namespace ZalvoMex.Views.Settings.OptionControls
{
    using Bases;
    using System.Windows;
    using ReactiveUI;
    using System;
    using System.Collections;
    using System.Windows.Controls;
    using System.Windows.Markup;
    using Formula.View.Core;

    /// <summary>
    /// OptionEnumComboView.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class OptionEnumComboView : OptionEnumComboViewBase, IComponentConnector
    {
        public OptionEnumComboView()
        {
            InitializeComponent();
        }

        #region Setting properties

        /// <summary>
        /// Option Control Title, 빈값일경우 Control이 보이지 않게 설정됩니다.
        /// </summary>
        public static readonly DependencyProperty TitleProperty =
            DependencyProperty.Register(nameof(Title), typeof(string), typeof(OptionEnumComboView), new PropertyMetadata(null));

        /// <summary>
        /// Option Control에서 Enum Type 설정
        /// </summary>
        public static readonly DependencyProperty TypeProperty =
            DependencyProperty.Register(nameof(Type), typeof(Type), typeof(OptionEnumComboView), new PropertyMetadata(null));

        /// <summary>
        /// Option Control에서 Selected Item의 결과값
        /// </summary>
        public static readonly DependencyProperty SelectedItemProperty =
            DependencyProperty.Register(nameof(SelectedItem), typeof(Enum), typeof(OptionEnumComboView), new PropertyMetadata(null));

        /// <summary>
        /// Option Control에서 콤보박스 활성화 여부
        /// </summary>
        public static readonly DependencyProperty IsComboBoxEnabledProperty =
           DependencyProperty.Register(nameof(IsComboBoxEnabled), typeof(bool), typeof(OptionEnumComboView), new UIPropertyMetadata(true));

        /// <summary>
        /// Option Control에서UI에 표현될 수 있는 ItemsSource 설정
        /// </summary>
        public static readonly DependencyProperty ItemsSourceProperty =
            DependencyProperty.Register(nameof(ItemsSource), typeof(IEnumerable), typeof(OptionEnumComboView), new UIPropertyMetadata());
        #endregion

        public string Title
        {
            get => (string)GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }

        /// <summary>
        /// Null until set. This class only stores the type and does not read it.
        /// </summary>
        public Type Type
        {
            get => (Type)GetValue(TypeProperty);
            set => SetValue(TypeProperty, value);
        }

        /// <summary>
        /// Typed as the base Enum, so a value from any enum fits. Nothing here checks it against
        /// the type held in Type, and it starts null.
        /// </summary>
        public Enum SelectedItem
        {
            get => (Enum)GetValue(SelectedItemProperty);
            set => SetValue(SelectedItemProperty, value);
        }

        /// <summary>
        /// Defaults to true, so the box is enabled unless a binding or setter turns it off.
        /// </summary>
        public bool IsComboBoxEnabled
        {
            get => (bool)GetValue(IsComboBoxEnabledProperty);
            set => SetValue(IsComboBoxEnabledProperty, value);
        }

        /// <summary>
        /// Starts null. This class does not fill the list from Type, so the choices must be
        /// supplied from outside.
        /// </summary>
        public IEnumerable ItemsSource
        {
            get => (IEnumerable)GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }
    }
}
