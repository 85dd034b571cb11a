namespace ZalvoMex.Models
{
    /// <summary>
    /// A LogD record's details; GameLogger names it, nothing in the source gives its contents.
    /// </summary>
    public class LogDInfo
    {
    }
}
