namespace ZalvoMex.Services
{
    public interface ISplashService
    {
    }
}
