namespace ZalvoMex.Services.GameJobs
{
    /// <summary>
    /// Which progress kind a GameStateProgress carries.
    /// </summary>
    public enum UpdateProgressType
    {
        None,

        OnlyProgress,

        Default,

        Download,

        Merge,

        RequirementPackage
    }
}
