/*
 * Runs the minor self update through the shared base and also acts as the update centre's manager,
 * so the centre's start and cancel become the same self-update start and stop. The constructor
 * fixes the type to Minor and the presenter to PurpleMinor, and the base passes that type on to
 * the task handler.
 */
using System.Reactive.Linq;
using System.Threading.Tasks;
using Formula.Data.Extensions;
using Formula.Data.GameServices;
using Formula.Data.Models;
using ZalvoMex.Managers;
using ZalvoMex.Models;
using ZalvoMex.Services.Game;
using ZalvoMex.Services.GameJobs;
using ZalvoMex.Services.Presenters;

namespace ZalvoMex.Services.SelfUpdate
{
    /// <summary>
    /// 퍼플 마이너 업데이트 서비스
    /// 1) 퍼플에서 요구하는 게임을 업데이트함
    /// </summary>
    public class PurpleMinorUpdateService : PurpleUpdateServiceBase, IPurpleUpdateCenterManager
    {
        private readonly IGameJobBuilderFactory _gameJobBuilderFactory;
        private readonly IGameJobPipeline _gameJobPipeline;
        private readonly IPurpleDataManager _purpleDataManager;
        private readonly IGameChecker _gameChecker;
        private GameServiceStatus _purpleServiceStatus;

        public PurpleMinorUpdateService(ISelfUpdateTaskHandler selfUpdateTaskHandler, ISelfUpdateLogger selfUpdateLogger, SelfUpdateContext selfUpdateContext,
            Notifications.ISystemPushMessageService systemPushMessageService)
            : base(selfUpdateTaskHandler, selfUpdateLogger, selfUpdateContext, SelfUpdateType.Minor, PresenterType.PurpleMinor, systemPushMessageService)
        {
        }

        /// <summary>
        /// The bool from RunSelfUpdateAsync is dropped here, so callers learn the outcome only
        /// through CurrentStatusChanged.
        /// </summary>
        public override Task StartAsync() => RunSelfUpdateAsync();

        /// <summary>
        /// Only asks the task handler to cancel; a running StartAsync ends on its own once the
        /// handler returns.
        /// </summary>
        public override Task StopAsync() => StopSelfUpdateAsync();

        /// <summary>
        /// The update centre starts and cancels Purple's own update here, whatever the request type.
        /// </summary>
        public Task StartUpdateAsync(UpdateRequestType updateRequestType) => StartAsync();

        /// <summary>
        /// Cancels exactly as StopAsync does.
        /// </summary>
        public Task CancelUpdateAsync() => StopAsync();
    }
}
