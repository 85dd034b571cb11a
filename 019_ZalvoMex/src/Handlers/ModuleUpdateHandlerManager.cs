namespace ZalvoMex.Handlers
{
    public class ModuleUpdateHandlerManager
    {
    }
}
