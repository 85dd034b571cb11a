/*
 * Contract of a settings page: an enabled flag plus open and close hooks.
 */
using Formula.View.Core;
using ZalvoMex.Services.Dialog;
using ReactiveUI;

namespace ZalvoMex.ViewModels.Settings
{
    public interface ISettingTabViewModel
    {
        bool IsEnabled { get; }

        void OnOpened();

        void OnClosed();
    }
}
