namespace ZalvoMex.Services
{
    public class SingleSignOnService
    {
    }
}
