namespace ZalvoMex.Managers
{
    public class FactoryManager<T> : ManagerBase<T> where T : class
    {
        /// <summary>
        /// Provider that creates values from a string key.
        /// </summary>
        private readonly IManagerDataProvider<T> _provider;
    }
}
