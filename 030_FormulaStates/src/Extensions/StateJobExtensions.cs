using Formula.States.Data;
using Formula.States.Jobs;
using System;

namespace Formula.States.Extensions;


/// <summary>
/// State Job 유틸 메서드
/// </summary>
public static partial class StateJobExtensions
{
    /// <summary>
    /// 상태 변경중 인지 확인 합니다.
    /// </summary>
    internal static bool IsChanging(this IStateJobInfo stateJob)
    {
        if (stateJob is null)
        {
            throw new ArgumentNullException(nameof(stateJob));
        }

        // A job is changing while the requested status differs from the current one; equal values
        // mean the change has finished.
        return stateJob.ChangingStatus != stateJob.CurrentStatus;
    }

    /// <summary>
    /// 시작 상태 확인
    /// </summary>
    internal static bool IsStarting(this IStateJobInfo stateJob)
    {
        if (stateJob is null)
        {
            throw new ArgumentNullException(nameof(stateJob));
        }

        // True only during a change whose target is Working.
        return stateJob.IsChanging() &&
               stateJob.ChangingStatus.IsWorking();
    }

    /// <summary>
    /// 중지 상태 확인
    /// </summary>
    internal static bool IsStopping(this IStateJobInfo stateJob)
    {
        if (stateJob is null)
        {
            throw new ArgumentNullException(nameof(stateJob));
        }

        // A target of Fail or Cancel also counts as stopping, because IsCompleted includes both.
        return stateJob.IsChanging() &&
               stateJob.ChangingStatus.IsCompleted();
    }

    /// <summary>
    /// 중단 상태 확인
    /// </summary>
    internal static bool IsAborting(this IStateJobInfo stateJob)
    {
        if (stateJob is null)
        {
            throw new ArgumentNullException(nameof(stateJob));
        }

        return stateJob.IsChanging() &&
               stateJob.ChangingStatus.IsAbort();
    }

    /// <summary>
    /// 처리중인 상태인지 확인(변경중이거나 상태가 Work, Pause 또는 Error인경우)
    /// </summary>
    public static bool IsProcessing(this IStateJobInfo stateJob)
    {
        if (stateJob is null)
        {
            throw new ArgumentNullException(nameof(stateJob));
        }

        // A pending job that has been asked to change already counts as processing.
        return stateJob.IsChanging() ||
                stateJob.CurrentStatus.IsProcessing();
    }
}
