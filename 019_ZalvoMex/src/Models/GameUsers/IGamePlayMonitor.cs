/*
 * The play-monitoring contract. It offers play-state queries for one game or for all, the users in
 * play, start and stop given grace-period and interval seconds, and a stopped event.
 */
using ZalvoMex.Events;
using System;
using System.Collections.ObjectModel;
using System.Threading.Tasks;

namespace ZalvoMex.Models.GameUsers
{
    public interface IGamePlayMonitor : IDisposable
    {
        ReadOnlyObservableCollection<PlayingGameUser> PlayingUsers { get; }

        bool IsAnyPlayingGame { get; }

        event EventHandler<GameUserEventArgs> GameUserMonitoringStopped;

        GamePlayingStatus GetPlayingStatus(string gameId);

        Task StartAsync(double gracePeriodSecond, double intervalSecond);

        Task StopAsync();
    }
}
