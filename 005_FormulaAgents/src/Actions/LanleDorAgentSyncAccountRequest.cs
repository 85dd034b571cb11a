/*
 * Sends the caller's user map to the agent as one JSON string. The action completes with the
 * agent's reply, a map of string keys to lists of instance info.
 */
using Formula.Agents.Managers;
using Newtonsoft.Json;
using PurpleAgentRemote;
using PurpleAgentRemote.protocol.GetAccountInfo.Response;
using PurpleAgentRemote.protocol.SyncAccounts;
using System;
using System.Collections.Generic;

namespace Formula.Agents.Actions
{
	internal class LanleDorAgentSyncAccountRequest : LanleDorAgentActionBase<IDictionary<string, List<InstanceInfo>>>
	{
		readonly IDictionary<string, List<string>> _users;

		public LanleDorAgentSyncAccountRequest(IDictionary<string, List<string>> users)
		{
			_users = users ?? throw new ArgumentNullException(nameof(users));
		}

		protected override void InvokeCore(Remote remote)
		{
			if (remote == null)
			{
				throw new ArgumentNullException("remote");
			}

			// The whole dictionary is serialized in one go; an empty map is sent as "{}".
			var syncAccountsRequest = new Request(JsonConvert.SerializeObject(_users));

			remote.Request(syncAccountsRequest);
		}

		public override void OnAccountResponse(GetAccountInfoEventArgs res)
		{
			// Builds a new dictionary from the response's entries, so the result does not share
			// the response's dictionary object, though the lists inside are the same instances.
			var ret = new Dictionary<string, List<InstanceInfo>>(res.instanceInfos_);
			TrySetResult(ret);
		}
	}
}
