namespace ZalvoMex.Models
{
    /// <summary>
    /// Internet cafe state kept among the app settings.
    /// </summary>
    public class IsInternetCafe
    {
    }
}
