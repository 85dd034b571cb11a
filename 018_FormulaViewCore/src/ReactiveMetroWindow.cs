/*
 * MahApps MetroWindow that implements ReactiveUI's IViewFor with ViewModel stored as a dependency
 * property. Each DataContext change copies the new context into ViewModel, giving null when it is
 * not a TViewModel.
 */
using MahApps.Metro.Controls;
using ReactiveUI;
using System.Windows;

namespace Formula.View.Core
{
    public abstract class ReactiveMetroWindow<TViewModel> : MetroWindow, IViewFor<TViewModel> where TViewModel : class
    {
        public static readonly DependencyProperty ViewModelProperty = DependencyProperty.Register("ViewModel", typeof(TViewModel), typeof(ReactiveMetroWindow<TViewModel>), new PropertyMetadata(null));

        protected ReactiveMetroWindow()
        {
            this.DataContextChanged += OnDataContextChanged;
        }

        public TViewModel BindingRoot => ViewModel;

        public TViewModel ViewModel
        {
            get => (TViewModel)this.GetValue(ViewModelProperty);
            set => this.SetValue(ViewModelProperty, value);
        }

        object IViewFor.ViewModel
        {
            get => ViewModel;
            // Unlike the DataContext path, a value of the wrong type here throws an
            // InvalidCastException.
            set => this.SetValue(ViewModelProperty, (TViewModel)value);
        }        

        /// <summary>
        /// SetCurrentValue updates ViewModel without replacing a binding or local value set on it.
        /// </summary>
        void OnDataContextChanged(object d, DependencyPropertyChangedEventArgs __) => this.SetCurrentValue(ViewModelProperty, this.DataContext as TViewModel);
    }
}
