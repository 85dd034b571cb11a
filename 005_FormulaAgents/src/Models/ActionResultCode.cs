/*
 * Outcome codes for actions: 0 is success and every listed failure is negative. This matches the
 * code == 0 check used when building results.
 */
namespace Formula.Agents.Models
{
    public enum ActionResultCode
    {
        Success = 0,
        Failure = -1,
        ActionTimeout = -2,
        ActionException = -3,
        ResponseTimeout = -4,
        ResponseError = -5,
        WebSocketError = -6,
        WebSocketClose = -7,
        AgentDisconnected = -8,
        DuplicatedRequest = -9,
        Canceled = -10,
        UnknownError = -99
    }
}
