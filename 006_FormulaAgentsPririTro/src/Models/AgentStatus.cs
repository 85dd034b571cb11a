/*
 * Agent status values numbered implicitly from None as 0 to Connecting as 10;
 * PurpleOnStatusRequest carries one in its status field.
 */
namespace Formula.Agents.PririTro.Models
{
    public enum AgentStatus
    {
        None,
        InstallingOrUpdating,
        UpdateFailed,
        NotRunning,
        FailedToRun,
        CligateConnectionFailed,
        Waiting,
        Streaming,
        AbortWithError,
        StreamingMaintenance,
        Connecting
    }
}
