namespace ZalvoMex.Handlers
{
    /// <summary>
    /// The program's LogD handler. Its interface declares no member yet, so it holds none.
    /// </summary>
    public class LogDHandler : ILogDHandler
    {
    }
}
