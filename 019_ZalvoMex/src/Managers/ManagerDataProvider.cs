/*
 * Adapts a delegate into an IManagerDataProvider. Create passes the key straight to the supplied
 * function and returns its result.
 */
using System;

namespace ZalvoMex.Managers
{
    public class ManagerDataProvider<T> : IManagerDataProvider<T> where T : class
    {
        private readonly Func<string, T> _factory;

        public ManagerDataProvider(Func<string, T> factory)
        {
            this._factory = factory;
        }

        public T Create(string key)
        {
            return this._factory(key);
        }
    }
}
