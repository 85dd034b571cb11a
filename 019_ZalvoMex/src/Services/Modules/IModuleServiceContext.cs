using System.ComponentModel;
using ZalvoMex.Handlers;
using ZalvoMex.Models;

namespace ZalvoMex.Services.Modules
{
    /// <summary>
    /// The <see cref="IModuleServiceContext"/> interface.
    /// </summary>
    public interface IModuleServiceContext : INotifyPropertyChanged, ReactiveUI.IReactiveObject, System.ComponentModel.INotifyPropertyChanging, Splat.IEnableLogger
    {
        /// <summary>
        /// The update mode last requested.
        /// </summary>
        UpdateMode UpdateMode { get; set; }

        /// <summary>
        /// Game ID this context tracks; fixed for the life of the context.
        /// </summary>
        string GameId { get; }

        /// <summary>
        /// The status of the current NGPModule.
        /// </summary>
        ModuleServiceStatus ServiceStatus { get; set; }

        /// <summary>
        /// The disabled type by updating module.
        /// </summary>
        DisabledUpdateType DisabledUpdateType { get; set; }

        /// <summary>
        /// 모듈 업데이트 에러 핸들러.
        /// </summary>
        IUpdateErrorHandler LastErrorHandler { get; set; }

        /// <summary>
        /// The help page rendering option.
        /// </summary>
        ModuleExecuteOption AutoRunOption { get; set; }

        /// <summary>
        /// 게임 시작 활성화와 관련된 속성
        /// </summary>
        bool IsEnabled { get; set; }
    }
}
