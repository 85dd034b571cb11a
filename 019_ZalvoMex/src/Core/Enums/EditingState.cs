namespace ZalvoMex.Core.Enums
{
    public enum EditingState
    {
    }
}
