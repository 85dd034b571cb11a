namespace ZalvoMex.Managers
{
    public class FactoryManager<T> : ManagerBase<T> where T : class
    {
        /// <summary>
        /// Provider that creates values from a string key.
        /// </summary>
        private readonly IManagerDataProvider<T> _provider;

        public FactoryManager(IManagerDataProvider<T> provider)
        {
            this._provider = provider;
        }

        /// <summary>
        /// A key not yet held is created through the provider and kept.
        /// </summary>
        public override T Get(string key)
        {
            return this.GetOrAdd(key, () => this._provider.Create(key));
        }
    }
}
