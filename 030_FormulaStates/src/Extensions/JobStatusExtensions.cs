using Formula.States.Data;

namespace Formula.States.Extensions;

/// <summary>
/// JobStatus 
/// </summary>
public static class JobStatusExtensions
{
    /// <summary>
    /// 완료상태 검사 (성공 및 실패 포함)
    /// </summary>        
    public static bool IsCompleted(this JobStatus status)
    {
        // Cancel counts as failed, so a cancelled job is completed too.
        return status.IsSucceed() || status.IsFailed();
    }

    /// <summary>
    /// 작업중상태
    /// </summary>        
    public static bool IsWorking(this JobStatus status)
    {
        return status == JobStatus.Working;
    }

    /// <summary>
    /// 대기중
    /// </summary>        
    public static bool IsPending(this JobStatus status)
    {
        return status == JobStatus.Pending;
    }

    /// <summary>
    /// 작업성공상태
    /// </summary>        
    public static bool IsSucceed(this JobStatus status)
    {
        return status == JobStatus.Succeed;
    }

    /// <summary>
    /// 작업실패상태
    /// </summary>        
    public static bool IsFailed(this JobStatus status)
    {
        // Cancel is grouped with Fail here, so callers cannot tell them apart through this check.
        return status == JobStatus.Fail || status == JobStatus.Cancel;
    }

    /// <summary>
    /// 작업오류상태
    /// </summary>        
    public static bool IsError(this JobStatus status)
    {
        return status == JobStatus.Error;
    }

    /// <summary>
    /// 작업중지상태
    /// </summary>        
    public static bool IsAbort(this JobStatus status)
    {
        // Only Pause counts here; Error is reported separately by IsError.
        return status == JobStatus.Pause;
    }

    /// <summary>
    /// 처리중인상태
    /// </summary>        
    public static bool IsProcessing(this JobStatus status)
    {
        // Paused and errored jobs count as still processing, so they are not completed.
        return status.IsWorking() || status.IsAbort() || status.IsError();
    }
}
