/*
 * Sends a run check with no arguments, using a one-second timeout, and completes with the boolean
 * result from the response.
 */
namespace Formula.Agents.Actions
{
    using System;
    using PurpleAgentRemote;
    using PurpleAgentRemote.protocol.CheckRunGame;
    using PurpleAgentRemote.protocol.CheckRunGame.Response;

    internal class LanleDorAgentCheckRunGameRequest : LanleDorAgentBooleanResultActionBase
    {
        /// <summary>
        /// One second instead of the base class's default of three.
        /// </summary>
        protected override int ActionTimeoutSeconds { get; } = 1;

        protected override void InvokeCore(Remote remote)
        {
            if (remote == null)
            {
                throw new ArgumentNullException(nameof(remote));
            }

            remote.Request<Request>(new Request());
        }

        public override void OnCheckRunGameResponse(CheckRunGameEventArgs res)
        {
            // Passes the response's boolean straight through as the action's result.
            TrySetResult(res.result_);
        }
    }
}
