namespace ZalvoMex.Handlers
{
    public interface IServiceRegionHandler
    {
    }
}
