namespace ZalvoMex.Models
{
    public enum EndGameAppBehavior
    {
    }
}
