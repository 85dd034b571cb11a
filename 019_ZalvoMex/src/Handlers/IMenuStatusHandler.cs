namespace ZalvoMex.Handlers
{
    public interface IMenuStatusHandler
    {
    }
}
