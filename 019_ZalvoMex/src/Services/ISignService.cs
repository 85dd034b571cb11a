namespace ZalvoMex.Services
{
    public interface ISignService
    {
    }
}
