namespace ZalvoMex.Messages
{
    /// <summary>
    /// Result of an identification web view.
    /// </summary>
    public class IdentificationResultMessage
    {
    }
}
