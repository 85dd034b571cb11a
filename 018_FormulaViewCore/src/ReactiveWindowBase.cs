/*
 * Bases a WPF window on a typed view model held in a dependency property, so the ReactiveUI
 * IViewFor contract and data binding share one value. Whenever DataContext changes, the property
 * is updated to match, and it becomes null when the new context is not a TViewModel.
 */
using System.Windows;
using ReactiveUI;

namespace Formula.View.Core
{
    public abstract class ReactiveWindowBase<TViewModel>
        : Window,
            IViewFor<TViewModel>
        where TViewModel : class
    {
        public static readonly DependencyProperty ViewModelProperty = DependencyProperty.Register(
            "ViewModel",
            typeof(TViewModel),
            typeof(ReactiveWindowBase<TViewModel>),
            new PropertyMetadata(null));

        protected ReactiveWindowBase()
        {
            DataContextChanged += OnDataContextChanged;
        }

        public TViewModel BindingRoot => ViewModel;

        public TViewModel ViewModel
        {
            get => (TViewModel)GetValue(ViewModelProperty);
            set => SetValue(ViewModelProperty, value);
        }

        object IViewFor.ViewModel
        {
            get => ViewModel;
            set => SetValue(ViewModelProperty, (TViewModel)value);
        }

        private void OnDataContextChanged(object d, DependencyPropertyChangedEventArgs __)
        {
            // SetCurrentValue updates the value without replacing any binding set on ViewModel,
            // which SetValue would overwrite.
            SetCurrentValue(ViewModelProperty, DataContext as TViewModel);
        }
    }
}
