namespace ZalvoMex.Handlers
{
    public class MaintenanceRoleCheckHandler
    {
    }
}
