using Formula.Core.Extensions;
using Formula.Domain;
using Formula.Services.Log.Models;
using System;
using System.Linq;

namespace Formula.Data.Game
{
    /// <summary>
    /// A game code with its live or development builds. It holds the builds and flags that are
    /// derived from them.
    /// </summary>
    public class GameGroupInfo
    {
        /// <summary>
        /// Guards swaps of the build array between threads.
        /// </summary>
        private readonly object _lock = new object();
        /// <summary>
        /// Starts empty rather than null, so the derived queries work before any set call.
        /// </summary>
        private GameInfo[] _allGameInfos = Array.Empty<GameInfo>();

        /// <summary>
        /// Class Init
        /// </summary>
        /// <param name="gameCode">게임 코드.</param>
        /// <param name="gameGroupType"> <see cref="GameGroupType"/> .</param>
        public GameGroupInfo(string gameCode, GameGroupType gameGroupType)
        {
            // A null code is rejected, since the group id and every code match depend on it.
            GameCode = gameCode ?? throw new ArgumentNullException(nameof(gameCode));
            GameGroupType = gameGroupType;
            // The id is fixed now; for example "tl" with Live gives "tl_Live".
            GroupId = new GroupId(gameCode, gameGroupType);
        }

        /// <summary>
        /// Group Id for SopGame
        /// </summary>
        public GroupId GroupId { get; }
        /// <summary>
        /// 그룹 게임 구분을 나타냅니다.
        /// </summary>
        public GameGroupType GameGroupType { get; }

        /// <summary>
        /// 게임 코드. 
        /// </summary>
        public string GameCode { get; }
        public string ContiGamePod { get; set; }
        public bool IsPurpleWorks { get; set; }
        public string GameTitle { get; set; }

        /// <summary>
        /// 게임의 초기 릴리즈 날짜.
        /// </summary>
        public long ReleaseDate { get; set; }

        /// <summary>
        /// 연결을 시도하는 서비스 <see cref="AccountMarketType"/> 
        /// </summary>
        public AccountMarketType AvailableAccountMarketType { get; set; }
        /// <summary>
        /// 사업부에서 Background로 사용하는 이미지가 썸네일인지에 대한 정보.
        /// </summary>
        /// <remarks>true : 기존 썸네일, false : Live Wallpaper </remarks>
        public bool IsDisplayableBackgroundImage { get; set; }
        /// <summary>
        /// All Game Image Url. JustGames
        /// </summary>
        public string AllGameImage { get; set; }
        public string GameCardImage { get; set; }
        public string GameMenuImage { get; set; }
        public bool SupportsLastPresence { get; set; }
        /// <summary>
        /// True when any enabled build supports it; with no enabled builds it is false.
        /// </summary>
        public bool SupportsPurpleOn => GameInfos.Any(x => x.SupportsPurpleOn);
        public bool EndOfService { get; set; }
        public bool InService => !EndOfService;
        public string LobbyUri { get; set; }
        public GameChannelType MainChannelType { get; set; }

        /// <summary>
        /// A lazy query over the current array, so it sees later swaps. The read itself is not
        /// locked.
        /// </summary>
        public System.Collections.Generic.IEnumerable<GameInfo> GameInfos => _allGameInfos.Where(x => x.IsEnable);

        /// <summary>
        /// Replaces the whole array. The array is not copied, so later changes by the caller show
        /// through.
        /// </summary>
        public void SetAllGameInfos(GameInfo[] gameInfos)
        {
            lock (_lock)
            {
                // A null argument would make the derived queries throw.
                _allGameInfos = gameInfos;
            }
        }

        /// <summary>
        /// Returns the live array including disabled builds. Callers must not change it.
        /// </summary>
        public GameInfo[] GetAllGameInfos()
        {
            lock (_lock)
            {
                return _allGameInfos;
            }
        }

        public GameInfo SelectedGameInfo { get; set; }
        public AccountType[] DisallowAccountTypes { get; set; }
        public bool UsePurpleLiveAdsPopup { get; set; }
        /// <summary>
        /// With no enabled builds this is true, because All over an empty sequence is true.
        /// </summary>
        public bool IsInitialized => GameInfos.All(x => x.IsInitialized);
        public string GameClientId { get; set; }
        public RequirementGameTokenType RequirementGameTokenType { get; set; }
        public string[] GooglePlayGamesGameIds { get; set; }
    }
}
