/*
 * Sends a close-all request scoped to one service region and completes the action's boolean result
 * with true once the request call returns.
 */
using PurpleAgentRemote;
using PurpleAgentRemote.protocol.CloseAllPurpleBox;
using System;

namespace Formula.Agents.Actions
{
	public class LanleDorAgentCloseAllPurpleBoxRequest : LanleDorAgentBooleanResultActionBase
	{
		private readonly string _serviceRegion;

		public LanleDorAgentCloseAllPurpleBoxRequest(string serviceRegion)
		{
			_serviceRegion = serviceRegion;
		}

		protected override void InvokeCore(Remote remote)
		{
			if (remote == null) throw new ArgumentNullException("remote");

			remote.Request<Request>(new Request(_serviceRegion));

			// Completion does not wait for a response, unlike the screen lock action, which waits
			// for its response callback.
			TrySetResult(true);
		}
	}
}
