namespace Formula.View.Core
{
    using System;
    using System.Threading.Tasks;
    using Adorner;
    using ReactiveUI;

    /// <summary>
    /// 导航处理服务
    /// </summary>
    public interface INavigateService
    {
        /// <summary>
        /// 关闭时触发的事件
        /// </summary>
        event EventHandler AdornerClosed;

        /// <summary>
        /// 关闭事件触发函数
        /// </summary>
        void OnAdornerClosed();

        /// <summary>
        /// 注册当前窗体
        /// </summary>
        /// <typeparam name="TShellViewModel">SHELL窗体的VIEWMODEL</typeparam>
        /// <typeparam name="TViewModel">需要关闭窗体时需要保存的VIEWMODEL</typeparam>
        void RegisterCurrentWindow<TShellViewModel, TViewModel>(ShellWindowBase<TShellViewModel> shellWindow)
            where TShellViewModel : ShellViewModelBase
            where TViewModel : IRoutableViewModel;
        
        /// <summary>
        /// 导航多窗体到指定的视图
        /// </summary>
        Task NavigateWindowAsync<TShellViewModel>(Action navigateView, bool showBackground)
            where TShellViewModel : ShellViewModelBase;

        /// <summary>
        /// 导航到指定的多窗体
        /// </summary>
        /// <param name="clearRouteStack">清空下级VIEW</param>
        System.Threading.Tasks.Task NavigateWindowAsync<TShellViewModel, TViewModel>(Action<TViewModel> initViewModel = null, Action<TShellViewModel> initShellViewModel = null, bool clearRouteStack = false, bool showBackground = false)
            where TShellViewModel : ShellViewModelBase
            where TViewModel : IRoutableViewModel;

        /// <summary>
        /// 导航到指定的页面
        /// </summary>
        /// <typeparam name="TViewModel">需要导航到的VIEWMODEL类型</typeparam>
        /// <param name="hostScreen">当前承载导航视图的SHELL描述</param>
        /// <param name="initViewModel">初始化TViewMODEL的UI线程函数</param>
        TViewModel NavigateView<TViewModel>(IScreen hostScreen, Action<TViewModel> initViewModel = null, bool clearRouteStack = false)
            where TViewModel : IRoutableViewModel;

        /// <summary>
        /// 创建ViewModel
        /// </summary>
        TViewModel CreateViewModel<TViewModel>(Action<TViewModel> initViewModel = null);

        /// <summary>
        /// 创建ViewModel
        /// </summary>
        object CreateViewModel(Type viewModelType, Action<object> initViewModel = null);

        /// <summary>
        /// 显示ADORNER
        /// </summary>
        void ShowAdornerView(Func<IAdornerContentHostViewModel> adornerContentHostFactory, Type viewModelType, Action<object> initViewModel = null);
        
        /// <summary>
        /// 关闭ADORNER视图
        /// </summary>
        void CloseAdornerView();

        /// <summary>
        /// 导航到ADORNER VIEW
        /// </summary>
        void NavigateAdorner<TViewModel>(Action<TViewModel> initViewModel=null)
            where TViewModel : NGPViewModelBase;

        /// <summary>
        /// 导航到上个ADORNER
        /// </summary>
        void NavigateBackAdorner();

        /// <summary>
        /// 导航之前的指定类型
        /// </summary>
        bool NavigateBackWhile<T>();

        /// <summary>
        /// 判断是否显示ADORNER
        /// </summary>
        bool IsAdornerVisible();
    }
}
