namespace ZalvoMex.Events
{
    /// <summary>
    /// Which system notification a push message is.
    /// </summary>
    public enum SystemPushMessageType
    {
        GameUpdateStarted,
        GameUpdateCompleted,
        SelfUpdateCompleted,
        GameDownloadError,
        GameUpdateError,
        GameFileCheckError
    }
}
