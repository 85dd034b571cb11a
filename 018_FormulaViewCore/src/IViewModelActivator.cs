namespace Formula.View.Core
{
    using System;
    using System.Threading.Tasks;
    using System.Windows;

    /// <summary>
    /// 触发激活接口
    /// </summary>
    /// <typeparam name="TViewModel">需要激活的对象模型类型</typeparam>
    public interface IViewModelActivator<TViewModel>
        where TViewModel : class
    {
        /// <summary>
        /// 处理激活对象模型
        /// </summary>
        /// <param name="element">触发激活的元素</param>
        /// <returns>等待返回值</returns>
        Task HandleAsync(FrameworkElement element);

        /// <summary>
        /// 激活错误时触发的事件
        /// </summary>
        event EventHandler<System.IO.ErrorEventArgs> ErrorOccurred;

        /// <summary>
        /// 需要激活的ViewModel
        /// </summary>
        TViewModel ViewModel { get; }

        /// <summary>
        /// 激活管理器
        /// </summary>
        IActivationProcessor<TViewModel> Processor { get; }
    }
}
