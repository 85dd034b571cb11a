namespace Formula.View.Core.Adorner
{
    using System;
    using System.Windows.Input;

    /// <summary>
    /// 装载ADORNER的宿主
    /// </summary>
    public interface IAdornerContentHostViewModel
    {
        /// <summary>
        /// 是否显示关闭按钮
        /// </summary>
        bool ShowClose { get; set; }

        /// <summary>
        /// 是否能关闭
        /// </summary>
        bool CanClose { get; set; }

        /// <summary>
        /// 关闭视图的命令
        /// </summary>
        ICommand CloseCommand { get; }

        /// <summary>
        /// 视图关闭时触发的事件
        /// </summary>
        ICommand ClosedCommand { get; }

        /// <summary>
        /// 视图关闭的事件序列
        /// </summary>
        IObservable<bool> Closed { get; }

        /// <summary>
        /// 视图宽度
        /// </summary>
        int Width { get; set; }

        /// <summary>
        /// 视图高度
        /// </summary>
        int Height { get; set; }

        /// <summary>
        /// ADORNER视图的VIEWMODEL
        /// </summary>
        NGPViewModelBase ContentViewModel { get; set; }
    }
}
