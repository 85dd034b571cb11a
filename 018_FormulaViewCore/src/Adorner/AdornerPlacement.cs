namespace Formula.View.Core.Adorner
{
    /// <summary>
    /// ADORNER位置
    /// </summary>
    public enum AdornerPlacement
    {
        /// <summary>
        /// 下级位置
        /// </summary>
        Inside,

        /// <summary>
        /// 外部位置
        /// </summary>
        Outside
    }
}
