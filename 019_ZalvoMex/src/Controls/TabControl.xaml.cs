/*
 * A tab control that pairs a page list with a combo box, keeps SelectedIndex and SelectedValue in
 * step, and navigates to the selected page. Setting ItemsSource or SelectedIndex looks up the page
 * at the index and writes SelectedValue. A change of SelectedValue then calls the navigation
 * service, which is taken from the Splat locator at construction.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using ZalvoMex.Models;
using Formula.View.Core;
using Autofac.Features.Indexed;
using System.Reactive.Linq;
using ReactiveUI;
using ZalvoMex.ViewModels;
using Autofac;
using Splat;
using ZalvoMex.Services;
using System.Collections;
using System.Collections.Generic;
using ZalvoMex.Behaviours;
// ReSharper disable InconsistentNaming

namespace ZalvoMex.Controls
{
    /// <summary>
    /// TabControl.xaml에 대한 상호 작용 논리. 
    /// ListBox + Combobox
    /// </summary>
    public partial class TabControl : UserControl
    {
        public TabControl()
        {
            InitializeComponent();
            // Resolved once here and used for every later navigation, so the service must be
            // registered before any TabControl is created.
            _navigateService = Locator.Current.GetService<INavigateService>();
        }

        public IEnumerable<ITabPageViewModel> ItemsSource
        {
            get => (IEnumerable<ITabPageViewModel>)GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        public DataTemplate ItemTemplate
        {
            get => (DataTemplate)GetValue(ItemTemplateProperty);
            set => SetValue(ItemTemplateProperty, value);
        }

        public Style ComboBoxStyle
        {
            get => (Style)GetValue(ComboBoxStyleProperty);
            set => SetValue(ComboBoxStyleProperty, value);
        }

        public TabPageViewModel SelectedValue
        {
            get => (TabPageViewModel)GetValue(SelectedValueProperty);
            set => SetValue(SelectedValueProperty, value);
        }

        public int SelectedIndex
        {
            get => (int)GetValue(SelectedIndexProperty);
            set => SetValue(SelectedIndexProperty, value);
        }

        public DataTemplate ComboBoxItemTemplate
        {
            get => (DataTemplate)GetValue(ComboBoxItemTemplateProperty);
            set => SetValue(ComboBoxItemTemplateProperty, value);
        }

        /// <summary>
        /// New pages: the page at the current index becomes the selected one.
        /// </summary>
        private static void PagesSourcePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var control = (TabControl)d;
            // An index past the new list's end gives null, and that change to null still
            // navigates. If the new list gives the same page as before, SelectedValue does not
            // change and no navigation runs.
            control.SelectedValue = control.PageAt(control.SelectedIndex);
        }

        /// <summary>
        /// A new index selects its page; a new selected page is navigated to.
        /// </summary>
        private static void PropertyChangedCallback(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var control = (TabControl)d;
            // One callback serves both properties. The index branch returns early, so only the
            // SelectedValue change it causes leads to navigation.
            if (e.Property == SelectedIndexProperty)
            {
                // Navigation happens only if the page changes: selecting an index whose page is
                // already selected does nothing more.
                control.SelectedValue = control.PageAt((int)e.NewValue);
                return;
            }

            // Reached for every SelectedValue change, including a change to null.
            control.NavigateTabPage();
        }

        private TabPageViewModel PageAt(int index)
        {
            // A null list, a negative index or an index past the end gives null, and so does an
            // item that is not a TabPageViewModel. For example, index 1 over three pages gives the
            // second page.
            return ItemsSource == null || index < 0 ? null : System.Linq.Enumerable.ElementAtOrDefault(ItemsSource, index) as TabPageViewModel;
        }

        public static readonly DependencyProperty ItemsSourceProperty =
            DependencyProperty.Register("ItemsSource", typeof(IEnumerable<ITabPageViewModel>), typeof(TabControl), new PropertyMetadata(PagesSourcePropertyChanged));

        public static readonly DependencyProperty ItemTemplateProperty =
           DependencyProperty.Register("ItemTemplate", typeof(DataTemplate), typeof(TabControl), new PropertyMetadata());

        public static readonly DependencyProperty ComboBoxStyleProperty =
          DependencyProperty.Register("ComboBoxStyle", typeof(Style), typeof(TabControl), new PropertyMetadata());

        /// <summary>
        /// 현재 선택된 TabPageViewModel입니다.
        /// ModuleViewModel -> 현재 선택된 TabPageViewModel 설정
        /// ModuleViewModel <- 현재 선택된 TabPageViewModel 받기 
        /// </summary>
        public static readonly DependencyProperty SelectedValueProperty =
            DependencyProperty.Register("SelectedValue", typeof(TabPageViewModel), typeof(TabControl), new PropertyMetadata(PropertyChangedCallback));

        /// <summary>
        /// Starts at PagesViewType.Full cast to int. A default does not run the callback, so the
        /// first ItemsSource is what picks the page.
        /// </summary>
        public static readonly DependencyProperty SelectedIndexProperty =
            DependencyProperty.Register("SelectedIndex", typeof(int), typeof(TabControl), new PropertyMetadata((int)PagesViewType.Full, PropertyChangedCallback));

        public static readonly DependencyProperty ComboBoxItemTemplateProperty =
           DependencyProperty.Register("ComboBoxItemTemplate", typeof(DataTemplate), typeof(TabControl), new PropertyMetadata());

        private INavigateService _navigateService;
        private EventHandler<object> _collapedSelectedValueChanged;

        private void NavigateTabPage()
        {
            // target 지정
            var tabPageViewModel = SelectedValue;

            // Passes the selected page, which may be null, as the tabPageViewType argument.
            _navigateService.NavigateToPageAsync(tabPageViewType: tabPageViewModel);
        }
    }
}
