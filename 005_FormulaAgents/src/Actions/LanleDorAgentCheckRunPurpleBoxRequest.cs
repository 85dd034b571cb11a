/*
 * Asks the agent whether the PurpleBox identified by the given code is running. It completes with
 * the boolean result from the response and keeps the base three-second timeout.
 */
namespace Formula.Agents.Actions
{
    using System;
    using PurpleAgentRemote;
    using PurpleAgentRemote.protocol.CheckRunPurpleBox;
    using PurpleAgentRemote.protocol.CheckRunPurpleBox.Response;

    internal class LanleDorAgentCheckRunPurpleBoxRequest : LanleDorAgentBooleanResultActionBase
    {
        private readonly string _purpleBoxCode;

        public LanleDorAgentCheckRunPurpleBoxRequest(string purpleBoxCode)
        {
            _purpleBoxCode = purpleBoxCode;
        }

        protected override void InvokeCore(Remote remote)
        {
            if (remote == null)
            {
                throw new ArgumentNullException(nameof(remote));
            }

            // The code is passed as given, with no check for null or empty.
            remote.Request<Request>(new Request(_purpleBoxCode));
        }

        public override void OnCheckRunPurpleBoxResponse(CheckRunPurpleBoxEventArgs res)
        {
            TrySetResult(res.result_);
        }
    }
}
