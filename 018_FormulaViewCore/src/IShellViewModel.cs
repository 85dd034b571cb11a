namespace Formula.View.Core
{
    using ReactiveUI;

    /// <summary>
    /// SHELL界面视图
    /// </summary>
    public interface IShellViewModel : IScreen
    {
        /// <summary>
        /// 导航到指定的地址
        /// </summary>
        /// <param name="navigateViewModel">需要导航的视图</param>
        void Navigate(IRoutableViewModel navigateViewModel);

        /// <summary>
        /// 导航回之前的堆栈
        /// </summary>
        void NavigateBack();

        /// <summary>
        /// 清理模型状态
        /// </summary>
        void Clear();
    }
}
