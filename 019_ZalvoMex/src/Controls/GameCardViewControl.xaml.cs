/*
 * A user control that shows a list of square game cards and sizes them to the window. Loading and
 * every resize call UpdateItemLayout. That method compares the window's width with the
 * breakpoints, picks a GameCardSize, and writes that size's card edge into ItemWidth and its panel
 * width into ListContentWidth. Setting ItemWidth copies the value into ItemHeight. Each per-size
 * edge and panel width is a dependency property, so XAML can override any of them, and a change
 * lays the cards out again at once.
 */
using ZalvoMex.Models;
using ZalvoMex.Models.GameCard;
using ReactiveUI;
using System;
using System.Linq;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Windows;
using System.Windows.Controls;

namespace ZalvoMex.Controls
{
    /// <summary>
    /// GameCardViewControl.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class GameCardViewControl : UserControl, IGameCardBackgroundConvertibleControl
    {
        public GameCardViewControl()
        {
            // Runs first so that named parts such as SettingButton are connected before anything
            // uses them.
            InitializeComponent();
            // Loaded catches the first layout once the control is in a window, since at
            // construction it has no window width yet.
            Loaded += (s, e) => UpdateItemLayout();
            // SizeChanged fires for the control's own size, so a window resize reaches here only
            // when it also changes this control's size.
            SizeChanged += (s, e) => UpdateItemLayout();
        }

        /// <summary>
        /// Style applied to each card container; it has no default.
        /// </summary>
        public static readonly DependencyProperty ItemContainerStyleProperty =
            DependencyProperty.Register("ItemContainerStyle", typeof(Style), typeof(GameCardViewControl), new PropertyMetadata());

        /// <summary>
        /// Edge length of a Max card, 390 by default; changing it re-runs the layout.
        /// </summary>
        public static readonly DependencyProperty MaxItemWidthHeightProperty =
            DependencyProperty.Register("MaxItemWidthHeight", typeof(int), typeof(GameCardViewControl), new PropertyMetadata(DefaultMaxItemWidthHeight, ItemLayoutPropertyChanged));
        /// <summary>
        /// Edge length of a Large card, 276 by default.
        /// </summary>
        public static readonly DependencyProperty LargeItemWidthHeightProperty =
            DependencyProperty.Register("LargeItemWidthHeight", typeof(int), typeof(GameCardViewControl), new PropertyMetadata(DefaultLargeItemWidthHeight, ItemLayoutPropertyChanged));
        /// <summary>
        /// Edge length of a Medium card, 231 by default.
        /// </summary>
        public static readonly DependencyProperty MediumItemWidthHeightProperty =
            DependencyProperty.Register("MediumItemWidthHeight", typeof(int), typeof(GameCardViewControl), new PropertyMetadata(DefaultMediumItemWidthHeight, ItemLayoutPropertyChanged));
        /// <summary>
        /// Edge length of a Small card, 208 by default.
        /// </summary>
        public static readonly DependencyProperty SmallItemWidthHeightProperty =
            DependencyProperty.Register("SmallItemWidthHeight", typeof(int), typeof(GameCardViewControl), new PropertyMetadata(DefaultSmallItemWidthHeight, ItemLayoutPropertyChanged));

        /// <summary>
        /// Width of the card panel at Max size, 1680 by default; changing it re-runs the layout.
        /// </summary>
        public static readonly DependencyProperty MaxItemPanelWidthProperty =
            DependencyProperty.Register("MaxItemPanelWidth", typeof(int), typeof(GameCardViewControl), new PropertyMetadata(DefaultMaxItemPanelWidth, ItemLayoutPropertyChanged));
        /// <summary>
        /// Panel width at Large size, 1192 by default.
        /// </summary>
        public static readonly DependencyProperty LargeItemPanelWidthProperty =
            DependencyProperty.Register("LargeItemPanelWidth", typeof(int), typeof(GameCardViewControl), new PropertyMetadata(DefaultLargeItemPanelWidth, ItemLayoutPropertyChanged));
        /// <summary>
        /// Panel width at Medium size, 1012 by default.
        /// </summary>
        public static readonly DependencyProperty MediumItemPanelWidthProperty =
            DependencyProperty.Register("MediumItemPanelWidth", typeof(int), typeof(GameCardViewControl), new PropertyMetadata(DefaultMediumItemPanelWidth, ItemLayoutPropertyChanged));
        /// <summary>
        /// Panel width at Small size, 888 by default.
        /// </summary>
        public static readonly DependencyProperty SmallItemPanelWidthProperty =
            DependencyProperty.Register("SmallItemPanelWidth", typeof(int), typeof(GameCardViewControl), new PropertyMetadata(DefaultSmallItemPanelWidth, ItemLayoutPropertyChanged));

        /// <summary>
        /// Written by UpdateItemLayout with the chosen size's panel width. It stays 0 until the
        /// first layout.
        /// </summary>
        public static readonly DependencyProperty ListContentWidthProperty =
            DependencyProperty.Register("ListContentWidth", typeof(int), typeof(GameCardViewControl), new PropertyMetadata());
        /// <summary>
        /// Written by UpdateItemLayout with the chosen card edge. Its callback copies each change
        /// into ItemHeight.
        /// </summary>
        public static readonly DependencyProperty ItemWidthProperty =
            DependencyProperty.Register("ItemWidth", typeof(int), typeof(GameCardViewControl), new PropertyMetadata(DefaultMaxItemWidthHeight, ItemSizePropertyChanged));
        /// <summary>
        /// Kept equal to ItemWidth by that callback. A value set here directly lasts only until
        /// ItemWidth next changes.
        /// </summary>
        public static readonly DependencyProperty ItemHeightProperty =
            DependencyProperty.Register("ItemHeight", typeof(int), typeof(GameCardViewControl), new PropertyMetadata(DefaultMaxItemWidthHeight));
        /// <summary>
        /// Text of the list title; it has no default.
        /// </summary>
        public static readonly DependencyProperty TitleProperty =
            DependencyProperty.Register("Title", typeof(string), typeof(GameCardViewControl), new PropertyMetadata());
        /// <summary>
        /// ReactiveCommand&lt;object, Unit&gt;, so the selected card is passed as an untyped parameter.
        /// </summary>
        public static readonly DependencyProperty SelectCardItemCommandProperty =
            DependencyProperty.Register("SelectCardItemCommand", typeof(ReactiveCommand<object, System.Reactive.Unit>), typeof(GameCardViewControl), new PropertyMetadata());

        /// <summary>
        /// binding ItemSource
        /// </summary>
        public static readonly DependencyProperty ItemsSourceProperty =
            DependencyProperty.Register("ItemsSource", typeof(object), typeof(GameCardViewControl), new PropertyMetadata(null));

        /// <summary>
        /// 게임 카탈로그의 크기
        /// </summary>
        public static readonly DependencyProperty GameCardSizeProperty =
            DependencyProperty.Register("GameCardSize", typeof(GameCardSize), typeof(GameCardViewControl), new PropertyMetadata(GameCardSize.Max));

        /// <summary>
        /// 타이틀 텍스트의 길이에 따라 동적으로 Padding 처리
        /// </summary>
        public static readonly DependencyProperty IsVariableGameTitleProperty =
            DependencyProperty.Register("IsVariableGameTitle", typeof(bool), typeof(GameCardViewControl), new PropertyMetadata(false));

        /// <summary>
        /// True by default, so the title shows unless it is turned off.
        /// </summary>
        public static readonly DependencyProperty IsTitleVisibleProperty =
            DependencyProperty.Register("IsTitleVisible", typeof(bool), typeof(GameCardViewControl), new PropertyMetadata(true));

        /// <summary>
        /// <see cref="CardItem"/>아이템을 포함하고 있는 소유자 (Parent가 변경될때마다 binding 한다)
        /// </summary>
        public static readonly DependencyProperty CurrentCardItemProperty =
            DependencyProperty.Register("CurrentCardItem", typeof(CardItem), typeof(GameCardViewControl), new PropertyMetadata());

        /// <summary>
        /// <see cref="OutputResourceType"/>.MagicCardList인 경우 Setting button을 보여줄것인지 결정
        /// </summary>
        public static readonly DependencyProperty IsShowSettingButtonProperty =
            DependencyProperty.Register("IsShowSettingButton", typeof(bool), typeof(GameCardViewControl), new PropertyMetadata(OnPropertyChanged));

        /// <summary>
        /// Setting버튼을 보여주고 클릭에 관하여 게임레거시 이동.
        /// </summary>
        public static readonly DependencyProperty OpenSettingCommandProperty =
            DependencyProperty.Register("OpenSettingCommand", typeof(ReactiveCommand<object, System.Reactive.Unit>), typeof(GameCardViewControl), new PropertyMetadata());

        /// <summary>
        /// A window width of 2122 or more picks Max.
        /// </summary>
        private const int MaxWindowWidth = 2122;
        /// <summary>
        /// A width from 1642 up to, but not including, 2122 picks Large.
        /// </summary>
        private const int LargeWindowWidth = 1642;
        /// <summary>
        /// A width from 1462 up to, but not including, 1642 picks Medium.
        /// </summary>
        private const int MediumWindowWidth = 1462;
        private const int SmallWindowWidth = 1162;

        /// <summary>
        /// Default panel widths for each size; these are the defaults of the panel width properties
        /// above.
        /// </summary>
        private const int DefaultMaxItemPanelWidth = 1680;
        private const int DefaultLargeItemPanelWidth = 1192;
        private const int DefaultMediumItemPanelWidth = 1012;
        private const int DefaultSmallItemPanelWidth = 888;

        /// <summary>
        /// Default square card edges for each size. The Max edge is also the starting ItemWidth and
        /// ItemHeight.
        /// </summary>
        private const int DefaultMaxItemWidthHeight = 390;
        private const int DefaultLargeItemWidthHeight = 276;
        private const int DefaultMediumItemWidthHeight = 231;
        private const int DefaultSmallItemWidthHeight = 208;

        private EventHandler<CardItem> _changedCurrentCardItem;

        public string Title
        {
            get => (string)GetValue(TitleProperty);
            set => SetValue(TitleProperty, value);
        }

        public object ItemsSource
        {
            get => GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        public ReactiveCommand<object, System.Reactive.Unit> SelectCardItemCommand
        {
            get => (ReactiveCommand<object, System.Reactive.Unit>)GetValue(SelectCardItemCommandProperty);
            set => SetValue(SelectCardItemCommandProperty, value);
        }

        public CardItem CurrentCardItem
        {
            get => (CardItem)GetValue(CurrentCardItemProperty);
            set => SetValue(CurrentCardItemProperty, value);
        }

        public GameCardSize GameCardSize
        {
            get => (GameCardSize)GetValue(GameCardSizeProperty);
            set => SetValue(GameCardSizeProperty, value);
        }

        public bool IsShowSettingButton
        {
            get => (bool)GetValue(IsShowSettingButtonProperty);
            set => SetValue(IsShowSettingButtonProperty, value);
        }

        /// <summary>
        /// Any change to a per-size edge or panel width lays the cards out again at once.
        /// </summary>
        private static void ItemLayoutPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
            => ((GameCardViewControl)d).UpdateItemLayout();

        /// <summary>
        /// Cards are square: a new width is also the height.
        /// </summary>
        private static void ItemSizePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
            => d.SetValue(ItemHeightProperty, e.NewValue);

        /// <summary>
        /// The setting button shows only while IsShowSettingButton is true.
        /// </summary>
        private static void OnPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var control = (GameCardViewControl)d;
            // Guarded because a value can arrive before the named button is connected. The button
            // then keeps its XAML visibility until the next change.
            if (control.SettingButton != null)
                control.SettingButton.Visibility = (bool)e.NewValue ? Visibility.Visible : Visibility.Collapsed;
        }

        /// <summary>
        /// Picks the card size from the window width (the breakpoints above; narrower than
        /// SmallWindowWidth is Small too) and sets the item edge and the list width of that size.
        /// </summary>
        private void UpdateItemLayout()
        {
            // Uses the window's width when there is one. A control not yet in a window falls back
            // to its own width, so the breakpoints then apply to the control itself.
            var width = Window.GetWindow(this)?.ActualWidth ?? ActualWidth;
            GameCardSize size;
            int edge, panelWidth;
            // Checked from widest down, so the first breakpoint met wins. For example, a width of
            // 1700 fails 2122 and meets 1642, giving Large with edge 276 and panel 1192 by
            // default.
            if (width >= MaxWindowWidth)
            {
                size = GameCardSize.Max;
                edge = (int)GetValue(MaxItemWidthHeightProperty);
                panelWidth = (int)GetValue(MaxItemPanelWidthProperty);
            }
            else if (width >= LargeWindowWidth)
            {
                size = GameCardSize.Large;
                edge = (int)GetValue(LargeItemWidthHeightProperty);
                panelWidth = (int)GetValue(LargeItemPanelWidthProperty);
            }
            else if (width >= MediumWindowWidth)
            {
                size = GameCardSize.Medium;
                edge = (int)GetValue(MediumItemWidthHeightProperty);
                panelWidth = (int)GetValue(MediumItemPanelWidthProperty);
            }
            else
            {
                // Anything below 1462 is Small, including 0 before the first layout, giving edge
                // 208 and panel 888 by default.
                size = GameCardSize.Small;
                edge = (int)GetValue(SmallItemWidthHeightProperty);
                panelWidth = (int)GetValue(SmallItemPanelWidthProperty);
            }

            // Set through the dependency property, so bindings on GameCardSize see the chosen
            // size.
            GameCardSize = size;
            // Setting ItemWidth also sets ItemHeight through its change callback.
            SetValue(ItemWidthProperty, edge);
            SetValue(ListContentWidthProperty, panelWidth);
        }
    }
}
