using Formula.View.Core;
using ReactiveUI;

namespace ZalvoMex.ViewModels.Settings
{
    /// <summary>
    /// Base of the settings tabs: enabled unless a tab turns itself off; opening and closing do nothing
    /// unless a tab overrides them.
    /// </summary>
    public abstract class SettingTabViewModelBase : NGPViewModelBase, ISettingTabViewModel
    {
        private bool _isEnabled = true;

        public bool IsEnabled
        {
            get => _isEnabled;
            set => this.RaiseAndSetIfChanged(ref _isEnabled, value);
        }

        public virtual void OnOpened()
        {
        }

        public virtual void OnClosed()
        {
        }
    }
}
