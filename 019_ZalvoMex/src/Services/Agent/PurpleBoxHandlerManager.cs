using System.Collections.Generic;
using Formula.Agents.Models;

namespace ZalvoMex.Services.Agent
{
    /// <summary>
    /// Holds the box tools' message handlers for the agent service, by the box code of the tool
    /// each one hears: the box's and the talk tool's.
    /// </summary>
    public class PurpleBoxHandlerManager
    {
        private readonly IReadOnlyDictionary<string, IPurpleBoxHandler> _handlers;

        public PurpleBoxHandlerManager(PurpleBoxHandler purpleBoxHandler, PurpleTalkHandler purpleTalkHandler)
        {
            _handlers = new Dictionary<string, IPurpleBoxHandler>
            {
                [PurpleBoxCode.Box] = purpleBoxHandler,
                [PurpleBoxCode.Talk] = purpleTalkHandler,
            };
        }

        /// <summary>
        /// The handler of the tool with the code; none for a code no tool has.
        /// </summary>
        public IPurpleBoxHandler Get(string purpleBoxCode) =>
            purpleBoxCode != null && _handlers.TryGetValue(purpleBoxCode, out var handler) ? handler : null;
    }
}
