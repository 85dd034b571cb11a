namespace ZalvoMex.Handlers
{
    /// <summary>
    /// The maintenance handler the game services are given; its interface declares no members.
    /// </summary>
    public class MaintenanceHandler : IMaintenanceHandler
    {
    }
}
