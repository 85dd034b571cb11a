using System;
using System.Linq;
using System.Threading.Tasks;
using Formula.States.Channels;
using Formula.States.Data;
using Formula.States.Jobs;

namespace Formula.States.Extensions;

/// <summary>
/// IStateJobChannel 확장 메서드
/// </summary>
public static class StateJobChannelExtensions
{
    /// <summary>
    /// 모든 항목이 predicate 조건을 만족하는지 검사
    /// </summary>
    public static bool All(this IStateJobChannel channel, Predicate<IStateJob> predicate = null)
    {
        if (channel is null)
        {
            throw new ArgumentNullException(nameof(channel));
        }

        // A null predicate accepts every job, and an empty channel always gives true.
        return channel.StateJobs.All(x => predicate?.Invoke(x) ?? true);
    }

    /// <summary>
    /// predicate 조건에 만족하는항목이 있는지 검색
    /// </summary>
    public static bool Any(this IStateJobChannel channel, Predicate<IStateJob> predicate = null)
    {
        if (channel is null)
        {
            throw new ArgumentNullException(nameof(channel));
        }

        // A null predicate makes this true whenever the channel holds at least one job.
        return channel.StateJobs.Any(x => predicate?.Invoke(x) ?? true);
    }

    /// <summary>
    /// predicate 조건에 만족하는항목이 있는지 검색
    /// </summary>
    public static bool Contains(this IStateJobChannel channel, Predicate<IStateJob> predicate)
    {
        if (channel is null)
        {
            throw new ArgumentNullException(nameof(channel));
        }

        if (predicate is null)
        {
            throw new ArgumentNullException(nameof(predicate));
        }

        // The predicate is required here, unlike Any, so a missing predicate cannot turn this into
        // a plain non-empty test.
        return channel.Any(predicate);
    }

    /// <summary>
    /// 특정 StateJob 여부 검색
    /// </summary>
    public static bool Contains(this IStateJobChannel channel, string gameId)
    {
        if (channel is null)
        {
            throw new ArgumentNullException(nameof(channel));
        }

        // gameId is compared with ==, so a null gameId matches only jobs whose GameId is null.
        return channel.Contains(x => x.GameId == gameId);
    }

    /// <summary>
    /// gameId에 해당하는 State 반환
    /// </summary>
    public static IStateJob GetOrDefault(this IStateJobChannel channel, string gameId)
    {
        if (channel is null)
        {
            throw new ArgumentNullException(nameof(channel));
        }

        // Returns the first match when several jobs share a gameId, or null when none matches.
        return channel.StateJobs.FirstOrDefault(x => x.GameId == gameId);
    }

    /// <summary>
    /// 현재 상태가 완료 된 경우 Job을 처음으로 이동 한 다음 시작.
    /// </summary>
    /// <exception cref="StateChannelException"></exception>
    public static Task MoveFirstAsync(this IStateJobChannel channel, string gameId, bool startChannel = true)
    {
        if (channel is null)
        {
            throw new ArgumentNullException(nameof(channel));
        }

        var stateJobInfo = channel.GetStateJobInfo(x => x.GameId == gameId);
        if (stateJobInfo is null)
        {
            throw new StateChannelException(gameId + "의 Job을 찾을 수 없습니다.");
        }

        // The channel is set to Working before the move, so the move runs with the channel already
        // marked as started.
        if (startChannel)
        {
            channel.SetChannelStatus(ChannelStatus.Working);
        }

        return channel.MoveFirstAsync(stateJobInfo);
    }

    /// <summary>
    /// 현재 상태가 완료 된 경우 Job을 이전으로 이동.
    /// </summary>
    /// <exception cref="StateChannelException"></exception>
    public static Task MovePreviousAsync(this IStateJobChannel channel, string gameId)
    {
        if (channel is null)
        {
            throw new ArgumentNullException(nameof(channel));
        }

        var stateJobInfo = channel.GetStateJobInfo(x => x.GameId == gameId);
        if (stateJobInfo is null)
        {
            throw new StateChannelException(gameId + "의 Job을 찾을 수 없습니다.");
        }

        // Unlike MoveFirstAsync, this never changes the channel status.
        return channel.MovePreviousAsync(stateJobInfo);
    }
}
