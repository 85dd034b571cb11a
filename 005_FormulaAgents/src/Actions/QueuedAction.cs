/*
 * Pairs a deferred async operation with a callback that takes an ActionResultCode. Starting the
 * work and reporting its outcome are separate calls, and both are forwarded to the delegates given
 * at construction.
 */
using System;
using System.Threading.Tasks;
using Formula.Agents.Models;

namespace Formula.Agents.Actions
{
    internal sealed class QueuedAction
    {
        readonly Action<ActionResultCode> _complete;
        readonly Func<Task> _executeAsync;

        public QueuedAction(Func<Task> executeAsync, Action<ActionResultCode> complete)
        {
            _executeAsync = executeAsync;
            _complete = complete;
        }

        public Task ExecuteAsync()
        {
            return _executeAsync();
        }

        public void Complete(ActionResultCode actionResultCode)
        {
            _complete(actionResultCode);
        }
    }
}
