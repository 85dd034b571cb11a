namespace Formula.View.Core
{
    /// <summary>
    /// popup位置
    /// </summary>
    public enum PopupWindowLocation
    {
        /// <summary>
        /// 左上
        /// </summary>
        LeftUp,
        /// <summary>
        /// 左下
        /// </summary>
        LeftBottom,
        /// <summary>
        /// 居中
        /// </summary>
        CenterScreen,
        /// <summary>
        /// 跟随当前Launch窗体
        /// </summary>
        CenterLauncher,
        /// <summary>
        /// 右上
        /// </summary>
        RightUp,
        /// <summary>
        /// 右下
        /// </summary>
        RightBottom
    }
}
