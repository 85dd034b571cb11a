namespace ZalvoMex.Handlers
{
    public interface IChangeAccountHandler
    {
    }
}
