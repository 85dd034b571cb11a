namespace ZalvoMex.Handlers
{
    public interface IModuleUpdateHandler
    {
    }
}
