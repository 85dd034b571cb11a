namespace ZalvoMex.Handlers
{
    public interface IMenuClickHandler
    {
    }
}
