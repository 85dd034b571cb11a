namespace ZalvoMex.Models
{
    public enum CloseButtonAppBehavior
    {
    }
}
