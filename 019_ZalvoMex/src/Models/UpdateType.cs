namespace ZalvoMex.Models
{
    /// <summary>
    /// Update level kind.
    /// </summary>
    public enum UpdateType
    {
        Default,
        RequiredLevelUpdate,
        RemainingLevelUpdate,
    }
}
