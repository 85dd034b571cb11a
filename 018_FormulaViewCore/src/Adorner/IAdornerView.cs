namespace Formula.View.Core.Adorner
{
    using System.Windows;

    /// <summary>
    /// ADORNER VIEW模块
    /// </summary>
    public interface IAdornerView
    {
        /// <summary>
        /// 数据VIEWMODEL
        /// </summary>
        object DataContext { get; }

        /// <summary>
        /// HOST控制器
        /// </summary>
        AdornedControl HostControl { get; }

        /// <summary>
        /// 获取父窗体
        /// </summary>
        /// <returns>父窗体</returns>
        Window GetOwner();
    }
}
