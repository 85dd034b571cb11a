namespace ZalvoMex.Handlers
{
    public interface IMaintenanceHandler
    {
    }
}
