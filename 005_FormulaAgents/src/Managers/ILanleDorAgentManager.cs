/*
 * Exposes connection, agent-running, account and closing flags and the port, on top of keyed
 * event-handler management.
 */
using Formula.Agents.Handlers;

namespace Formula.Agents.Managers
{
    public interface ILanleDorAgentManager : IEventHandlerManager<ILanleDorAgentEventHandler>
    {
        bool IsConnected { get; }
        bool IsRunningAgent { get; }
        bool HasAccount { get; }
        bool IsClosing { get; }
	    string Port { get; }

    }
}
