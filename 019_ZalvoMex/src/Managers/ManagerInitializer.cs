/*
 * Pairs a manager with an action and applies the action to it when Initialize is called, so setup
 * can run after construction.
 */
using System;

namespace ZalvoMex.Managers
{
    public class ManagerInitializer<T> : IManagerInitializer where T : class
    {
        private readonly T _manager;
        private readonly Action<T> _initializeAction;

        public ManagerInitializer(T manager, Action<T> initializeAction)
        {
            this._manager = manager;
            this._initializeAction = initializeAction;
        }

        public void Initialize()
        {
            // Runs again on every call, because nothing records an earlier run.
            this._initializeAction(this._manager);
        }
    }
}
