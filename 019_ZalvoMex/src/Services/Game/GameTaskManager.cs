using Formula.Core;
using System.Collections.Concurrent;

namespace ZalvoMex.Services.Game
{
    /// <summary>
    /// 게임 작업 매니저 클래스
    /// </summary>
    public class GameTaskManager
    {
        /// <summary>
        /// 게임 작업 매니저 컬렉션
        /// </summary>
        private readonly ConcurrentDictionary<string, TaskManager> _taskManagers;

    }
}
