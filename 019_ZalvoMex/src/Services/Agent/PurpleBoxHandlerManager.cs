namespace ZalvoMex.Services.Agent
{
    /// <summary>
    /// Holds the box tools' message handlers for the agent service.
    /// </summary>
    public class PurpleBoxHandlerManager
    {
    }
}
