/*
 * Asks the remote to lock or unlock the screen, then completes the action only when the
 * screen-lock response callback fires.
 */
using PurpleAgentRemote.NetStandard;
using PurpleAgentRemote.NetStandard.protocol.ScreenLock;
using System;

namespace Formula.Agents.Actions
{
	internal class LanleDorAgentScreenLockRequest : LanleDorAgentActionBase<bool>
	{
		private readonly bool _isLock;

		public LanleDorAgentScreenLockRequest(bool isLock)
		{
			_isLock = isLock;
		}
		protected override void InvokeCore(Remote remote)
		{
			if (remote == null) throw new ArgumentNullException("remote");

			// The flag travels as its string form, "True" or "False", from bool.ToString.
			remote.Request(new Request(_isLock.ToString()));
		}

		public override void OnScreenLockResponse(Response.ScreenLockEventArgs res)
		{
			// The response contents are ignored, so any screen-lock response completes the action
			// with true.
			TrySetResult(true);
		}
	}
}
