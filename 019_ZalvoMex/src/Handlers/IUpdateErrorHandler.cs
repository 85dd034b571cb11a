namespace ZalvoMex.Handlers
{
    public interface IUpdateErrorHandler
    {
    }
}
