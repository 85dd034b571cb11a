/*
 * Starts a game update on the agent, using either a file-check request or a plain start-update
 * request depending on UseFileCheck. Responses are matched to this action by game id, and those
 * for other games are ignored. A start or file-check response succeeds only when its Return is
 * "0". A stop-update response for the same game ends the action as a failure with the message
 * "Stop".
 */
using System;
using Formula.Agents.Managers;
using Formula.Agents.Models;
using PurpleAgentRemote;
using PurpleAgentRemote.protocol.FileCheck;
using PurpleAgentRemote.protocol.FileCheck.Response;
using PurpleAgentRemote.protocol.StartUpdate.Response;
using PurpleAgentRemote.protocol.StopUpdate.Response;

namespace Formula.Agents.Actions
{
    internal class LanleDorAgentUpdateStartRequest : LanleDorAgentUpdateActionBase
    {
        readonly UpdateStartRequestParameter _parameter;

        public LanleDorAgentUpdateStartRequest(UpdateStartRequestParameter parameter)
        {
            _parameter = parameter ?? throw new ArgumentNullException(nameof(parameter));
        }

        /// <summary>
        /// Combines this type's name with the game id, so a start for game "g1" gets a different
        /// key than a stop for "g1".
        /// </summary>
        public override string HandlerKey => CreateHandlerKey(_parameter.GameId);

        protected override void InvokeCore(Remote remote)
        {
            if (remote == null)
            {
                throw new ArgumentNullException(nameof(remote));
            }

            // File-check mode sends the language pack; the plain start path sends an empty string
            // in that slot.
            if (_parameter.UseFileCheck)
            {
                remote.Request(new Request(_parameter.ServiceRegionId,
                                           _parameter.UpdateServerAddress,
                                           _parameter.GameId,
                                           _parameter.Path,
                                           _parameter.LanguagePak,
                                           _parameter.Tag));
            }
            else
            {
                // The full name is needed because the unqualified Request here refers to the
                // file-check request imported above.
                remote.Request(new PurpleAgentRemote.protocol.StartUpdate.Request(_parameter.ServiceRegionId,
                                                       _parameter.UpdateServerAddress,
                                                       _parameter.GameId,
                                                       _parameter.Path,
                                                       string.Empty,
                                                       _parameter.Tag));
            }

        }

        public override void OnStartUpdateResponse(StartUpdateEventArgs res)
        {
            // Responses carrying another game's id leave this action pending.
            if (_parameter.GameId == res.instanceInfo_.GameId)
            {
                var ret = res.instanceInfo_.Return == Success;
                TrySetResult(ret);
            }
        }

        public override void OnStopUpdateResponse(StopUpdateEventArgs res)
        {
            if (_parameter.GameId == res.instanceInfo_.GameId)
            {
                // A stop for this game ends the start action as a failure with the message "Stop".
                TrySetResult(false, "Stop");
            }
        }

        public override void OnFileCheckResponse(FileCheckEventArgs res)
        {
            if (_parameter.GameId == res.instanceInfo_.GameId)
            {
                // Return is compared as text: "0" succeeds, and any other value, such as "5",
                // fails.
                var ret = res.instanceInfo_.Return == Success;
                TrySetResult(ret);
            }
        }
    }
}
