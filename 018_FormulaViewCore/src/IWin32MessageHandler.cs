namespace Formula.View.Core
{
    using Formula.Core.Helpers.Win32;

    /// <summary>
    /// 窗体消息处理
    /// </summary>
    public interface IWin32MessageHandler
    {
        /// <summary>
        /// 接收windows消息
        /// </summary>
        /// <param name="messageCode">消息code</param>
        /// <param name="wParam">消息附加参数</param>
        /// <param name="lParam">消息附加参数</param>
        void ReceiveMessage(Win32MessageCode messageCode, System.IntPtr wParam, System.IntPtr lParam);
    }
}
