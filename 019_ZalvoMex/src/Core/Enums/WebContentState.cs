namespace ZalvoMex.Core.Enums
{
    public enum WebContentState
    {
    }
}
