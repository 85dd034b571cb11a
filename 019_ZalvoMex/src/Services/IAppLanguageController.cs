namespace ZalvoMex.Services
{
    public interface IAppLanguageController
    {
    }
}
