namespace ZalvoMex.Handlers
{
    public interface ILogDHandler
    {
    }
}
