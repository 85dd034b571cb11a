using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using ZalvoMex.Events;
using ZalvoMex.Managers;
using ZalvoMex.Models;
using ZalvoMex.Models.GameUsers;
using ZalvoMex.Services.Game;

namespace ZalvoMex.Tests.Support
{
    /// <summary>A play monitor that reports the statuses set in <see cref="Statuses"/>.</summary>
    internal sealed class FakeGameMonitor : IGamePlayMonitor
    {
        public readonly Dictionary<string, GamePlayingStatus> Statuses = new Dictionary<string, GamePlayingStatus>();
        public GamePlayingStatus GetPlayingStatus(string gameId) => Statuses.TryGetValue(gameId, out var s) ? s : GamePlayingStatus.None;
        public bool IsAnyPlayingGame => Statuses.Count > 0;
        public ReadOnlyObservableCollection<PlayingGameUser> PlayingUsers => throw new NotImplementedException();
        public event EventHandler<GameUserEventArgs> GameUserMonitoringStopped { add { } remove { } }
        public Task StartAsync(double gracePeriodSecond, double intervalSecond) => throw new NotImplementedException();
        public Task StopAsync() => throw new NotImplementedException();
        public void Dispose() { }
    }
}
