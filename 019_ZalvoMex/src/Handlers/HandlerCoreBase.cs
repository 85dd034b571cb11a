namespace ZalvoMex.Handlers
{
    public abstract class HandlerCoreBase
    {
    }
}
