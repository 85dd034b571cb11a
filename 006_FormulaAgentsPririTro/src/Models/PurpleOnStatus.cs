/*
 * Status values numbered explicitly from PrepareStreaming as 0 to Connecting as 13. Several share
 * names with AgentStatus but not numbers, e.g. Streaming is 8 here and 7 there.
 */
namespace Formula.Agents.PririTro.Models
{
    /// <summary>
    /// All statuses for PurpleOn.
    /// </summary>
    public enum PurpleOnStatus
    {
        PrepareStreaming = 0,

        Maintenance = 1,
        InstallingOrUpdating = 2,
        UpdateFailed = 3,
        NotRunning = 4,
        FailedToRun = 5,
        NeedConnection = 6,
        ReadyForStreaming = 7,
        Streaming = 8,

        FailedStreaming = 9,

        NoExistFile = 10,
        FailedToRunProxy = 11,

        StreamingMaintenance = 12,
        Connecting = 13
    }
}
