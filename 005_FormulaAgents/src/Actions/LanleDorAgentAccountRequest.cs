/*
 * Asks the remote agent for account information and completes this action's task with the account
 * response when the handler callback delivers it.
 */
namespace Formula.Agents.Actions
{
    using System;
    using PurpleAgentRemote;
    using PurpleAgentRemote.protocol.GetAccountInfo;
    using PurpleAgentRemote.protocol.GetAccountInfo.Response;

    internal class LanleDorAgentAccountRequest : LanleDorAgentActionBase<GetAccountInfoEventArgs>
    {
        protected override void InvokeCore(Remote remote)
        {
            if (remote == null)
            {
                throw new ArgumentNullException(nameof(remote));
            }

            remote.Request<Request>(new Request());
        }

        /// <summary>
        /// Called with the account reply. TrySetResult does nothing if the task has already been
        /// completed by an error response, a socket close or a send failure.
        /// </summary>
        public override void OnAccountResponse(GetAccountInfoEventArgs res)
        {
            TrySetResult(res);
        }
    }
}
