/*
 * Sends the path from the given parameter to ask about update state. It completes with a bool
 * parsed from the text Return field of the response.
 */
namespace Formula.Agents.Actions
{
    using System;
    using Formula.Agents.Models;
    using PurpleAgentRemote;
    using PurpleAgentRemote.protocol.CheckUpdating;
    using PurpleAgentRemote.protocol.CheckUpdating.Response;

    public class LanleDorAgentCheckUpdatingRequest : LanleDorAgentBooleanResultActionBase
    {
        private readonly UpdateRequestParameter _parameter;

        public LanleDorAgentCheckUpdatingRequest(UpdateRequestParameter parameter)
        {
            // Required at construction so that InvokeCore can read Path without a null check.
            _parameter = parameter ?? throw new ArgumentNullException(nameof(parameter));
        }

        protected override void InvokeCore(Remote remote)
        {
            if (remote == null)
            {
                throw new ArgumentNullException(nameof(remote));
            }

            remote.Request<Request>(new Request(_parameter.Path));
        }

        public override void OnCheckUpdatingResponse(CheckUpdatingEventArgs res)
        {
            if (res == null)
            {
                throw new ArgumentNullException(nameof(res));
            }
            // bool.TryParse accepts "true" or "false" regardless of case. Null, empty or any other
            // text fails to parse and yields false instead of an error.
            if (bool.TryParse(res.instanceInfo_.Return, out var result))
            {
                TrySetResult(result);
            }
            else
            {
                TrySetResult(false);
            }
        }
    }
}
