using System.Windows.Input;
using ZalvoMex.Core;
using ZalvoMex.Models;
using ZalvoMex.Services;

namespace ZalvoMex.ViewModels.Settings;

/// <summary>
/// 설정 화면 뷰모델 추상 클래스입니다.
/// </summary>
public abstract class SettingViewModelBase<T> : SettingTabViewModelBase
    where T : SettingObject, new()
{
    private readonly AppSettingService _appSettingService;
    private T _setting;
    private readonly ICommand _resetToDefaultCommand;

    protected SettingViewModelBase()
    {
    }

    protected SettingViewModelBase(AppSettingService appSettingService)
    {
        _appSettingService = appSettingService;
        _setting = appSettingService.GetSetting<T>();
    }

    /// <summary>
    /// The setting the page shows; a change to it is saved as it is made.
    /// </summary>
    public T Setting => _setting;

    /// <summary>
    /// Exposed read-only so views can bind to it without replacing the command instance.
    /// </summary>
    public ICommand ResetToDefaultCommand => _resetToDefaultCommand;
}
