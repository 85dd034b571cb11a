/*
 * Delegate types whose signatures match the IUpdateEventHandler callbacks: errors, plain game
 * events such as stop, pause or finish, and progress.
 */
using Formula.Agents.Handlers;
using System.Collections.Concurrent;

namespace Formula.Agents.Models
{
    public delegate void UpdateErrorDelegate(string gameId, uint code, string message, string tag);
    public delegate void UpdateEventDelegate(string gameId, string tag);
    public delegate void UpdateProgressDelegate(string serviceNetwork,string gameId, string targetDirectory, ulong check, ulong total, string tag);
}
