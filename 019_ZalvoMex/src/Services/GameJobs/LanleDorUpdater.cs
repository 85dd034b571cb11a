/*
 * An update job for a single game. It holds that game's data model, an agent service for it and
 * the update mode, and reports plain GameStateResult values.
 */
using ReactiveUI;
using Formula.Agents;
using Formula.Agents.Models;
using Formula.Data;
using Formula.Data.Game;
using Formula.Data.GameServices;
using ZalvoMex.Services.Agent;
using ZalvoMex.Models;
using ZalvoMex.Models.GameUsers;
using System.Reactive.Disposables;
using System.Reactive.Subjects;

namespace ZalvoMex.Services.GameJobs
{
    public class LanleDorUpdater : GameUpdaterBase<GameStateResult>
    {
        private Formula.Data.Models.Game _lanleDor;
        private readonly ILanleDorAgentService _lanleDorAgentService;
        private readonly UpdateMode _updateMode;
    }
}
