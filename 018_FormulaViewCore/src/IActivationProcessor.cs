namespace Formula.View.Core
{
    using System.Collections.Generic;
    using System.Threading.Tasks;

    /// <summary>
    /// 激活处理器
    /// </summary>
    /// <typeparam name="TSubject">处理模型类型</typeparam>
    public interface IActivationProcessor<TSubject>
    {
        /// <summary>
        /// 激活处理器
        /// </summary>
        IList<IActivationHandler<TSubject>> Handlers { get; }
                
        /// <summary>
        /// 激活对象模型列表中所有的激活处理器
        /// </summary>
        /// <param name="subject">对象模型</param>
        /// <returns>等待返回值</returns>
        Task ActivateAsync(TSubject subject);

        /// <summary>
        /// 关闭对象模型列表中所有的激活处理器
        /// </summary>
        /// <param name="subject">对象模型</param>
        /// <returns>等待返回值</returns>
        Task DeactivateAsync(TSubject subject);
    }
}
