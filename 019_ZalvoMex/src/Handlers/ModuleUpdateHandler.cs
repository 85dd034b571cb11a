namespace ZalvoMex.Handlers
{
    public class ModuleUpdateHandler : IModuleUpdateHandler
    {
    }
}
