/*
 * Sends a delete-instance request for a game id and user guid. The action completes with true only
 * when the delete response includes instance info, so a null response or missing info yields
 * false.
 */
using Formula.Agents.Managers;
using PurpleAgentRemote;
using PurpleAgentRemote.protocol.DeleteInstance;
using PurpleAgentRemote.protocol.DeleteInstance.Response;

namespace Formula.Agents.Actions
{
	internal class LanleDorAgentDeleteRequest : LanleDorAgentBooleanResultActionBase
	{
		readonly string _gameId;
		readonly string _userGuid;

		public LanleDorAgentDeleteRequest(string gameId, string userGuid)
		{
			_gameId = gameId;
			_userGuid = userGuid;
		}

		protected override void InvokeCore(Remote remote)
		{
			if (remote == null)
			{
				throw new System.ArgumentNullException(nameof(remote));
			}

			remote.Request(new Request(_gameId, _userGuid));
		}

		public override void OnDeleteResponse(DeleteInstanceEventArgs res)
		{
			TrySetResult(res?.instanceInfo_ != null);
		}
	}
}
