namespace ZalvoMex.Models
{
    /// <summary>
    /// The kind of a LogD record; GameLogger names it, nothing in the source gives its values.
    /// </summary>
    public enum LogDType
    {
    }
}
