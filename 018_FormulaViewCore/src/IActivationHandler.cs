namespace Formula.View.Core
{
    using System.Threading.Tasks;

    /// <summary>
    /// 模型激活管理接口
    /// </summary>
    /// <typeparam name="TSubject">对象模型类型，例如：ViewModel；</typeparam>
    public interface IActivationHandler<in TSubject>
    {
        /// <summary>
        /// 激活对象模型
        /// </summary>
        /// <param name="subject">对象模型</param>
        /// <returns>等待返回值</returns>
        Task ActivateAsync(TSubject subject);

        /// <summary>
        /// 关闭对象模型
        /// </summary>
        /// <param name="subject">对象模型</param>
        /// <returns>等待返回值</returns>
        Task DeactivateAsync(TSubject subject);

        /// <summary>
        /// 激活关闭动作线程
        /// </summary>
        Task WorkerTask { get; }        
    }
}
