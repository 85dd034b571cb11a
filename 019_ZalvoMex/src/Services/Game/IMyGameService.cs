using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ReactiveUI;
using Formula.Data.Game;
using ZalvoMex.Models;

namespace ZalvoMex.Services.Game
{
    /// <summary>
    /// Game library service: keeps the installed, in-service, end-of-service and purchased pod
    /// lists plus play order. A null list means no installed game.
    /// </summary>
    public interface IMyGameService
    {
        /// <summary>
        /// 마지막 에러가 있는지 여부
        /// </summary>
        bool IsThrowAnyErrors { get; }

        /// <summary>
        /// 현재 사용자의 Presence 정보로부터 계산 된 Game Pod 목록<br />
        /// null은 설치 된 된 게임이 없음을 의미
        /// </summary>
        IReadOnlyCollection<GamePods> LastPresenceGamePods { get; }

        /// <summary>
        /// 사용자 PC에 모든 설치된 게임의 Game Pod 목록<br />
        /// null은 설치 된 된 게임이 없음을 의미
        /// </summary>
        IReadOnlyCollection<GamePods> AllInstalledGamePods { get; }

        /// <summary>
        /// 사용자 PC에 운영중인 게임의 Game Pod 목록<br />
        /// null은 설치 된 된 게임이 없음을 의미
        /// </summary>
        IReadOnlyCollection<GamePods> InServiceInstalledGamePods { get; }

        /// <summary>
        /// 사용자 PC에 종료된 게임의 Game Pod 목록<br />
        /// null은 설치 된 된 게임이 없음을 의미
        /// </summary>
        IReadOnlyCollection<GamePods> EndOfServiceInstalledGamePods { get; }

        /// <summary>
        /// 사용자 전체 게임의 Game Pod 목록<br />
        /// null은 설치 된 된 게임이 없음을 의미
        /// </summary>
        IReadOnlyCollection<GamePods> PurchaseGamePods { get; }

        /// <summary>
        /// 외부에서 My Games에 대한 Pod 상태가 변경되는 이벤트<br />
        /// 게임이 실행되거나 업데이트가 시작되는 경우 등등 여러 상황에서 발생
        /// </summary>
        event EventHandler MyGamesChanged;

        /// <summary>
        /// Commands.json에 해당 게임아이디와 같은 게임 옵션을 반환합니다.
        /// </summary>
        /// <param name="gameConfigs">게임 옵션 컬렉션</param>
        /// <param name="checkInService">운영중으로 회복될 수 있는가에 대한 옵션</param>
        /// <returns>게임 옵션</returns>
        IGameConfig GetGameConfigByCommandGameId(IEnumerable<IGameConfig> gameConfigs = null, bool checkInService = true);

        /// <summary>
        /// Commands.json에 해당 설치된 게임 리스트 중 현재 인자로 받는 'checkInService'의 게임 아이디와 같은 게임 옵션만 반환합니다.
        /// </summary>
        /// <param name="checkInService">운영중으로 회복될 수 있는 게임 리스트 / 종료된 게임 리스트</param>
        /// <returns>게임 옵션</returns>
        IGameConfig GetGameConfigByCommandAppGroupCode(bool checkInService = true);

        /// <summary>
        /// 최신 설치된 상태 GameConfig 정보를 가져옴<br />
        /// 외부에서 이 클래스를 직접 가져오지 않는 이상 이 함수가 필요한 상황이 하나도 없음
        /// </summary>
        /// <param name="gamePod"></param>
        /// <returns></returns>
        Task<IGameConfig> GetLatestGameConfigAsync(GamePods gamePod);

        /// <summary>
        /// 최신 플레이 게임 구성 데이터를 가져옴 <br />
        /// 해당 함수의 결과는 <see cref="LastPresenceGamePods"/>에 그대로 반영됨
        /// </summary>
        /// <param name="useLastGameCharacterData"></param>
        /// <returns></returns>
        Task<MyGameServiceResult> GetLastPlayGameConfigsAsync(bool useLastGameCharacterData);

        /// <summary>
        /// 이전에 가져온 데이터 캐싱을 무시하고 모든 게임 데이터를 새롭게 갱신
        /// </summary>
        /// <returns></returns>
        Task UpdateAllAsync();

        /// <summary>
        /// 지난 플레이 게임 정보를 갱신<br />
        /// 게임이 실행되면 이 함수는 반드시 호출되야 함
        /// </summary>
        Task UpdateLastPresenceGamePodsAsync();

        /// <summary>
        /// 파트너 및 전용 런처를 포함한 순서화 된 모든 게임의 목록 반환
        /// </summary>
        /// <returns>전체 GamePod 목록</returns>
        IEnumerable<GamePods> GetOrderedAllGame();

        /// <summary>
        /// 파트너 및 전용 런처를 포함한 with Installation Info Types of All Inservice and Installed Game <see cref="LastPresenceGamePods"/> 목록을 업데이트함
        /// </summary>
        Task UpdateMyGamesAsync(bool needUpdateAll = false);

        /// <summary>
        /// 게임 서비스 초기화 함수
        /// <see cref="UpdateMyGamesAsync"/>
        /// </summary>
        /// <returns></returns>
        Task InitializeAsync();

        /// <summary>
        /// 대체 이미지 선정
        /// </summary>
        /// <param name="gamePod"></param>
        /// <returns></returns>
        string GetGameCardImageUri(GamePods gamePod);

        /// <summary>
        /// 파트너와 퍼플 게임 정보 조회
        /// </summary>
        /// <param name="gamePods"></param>
        /// <returns></returns>
        MyGameCachedItem GetPartnersGameInfo(GamePods gamePods);

        /// <summary>
        /// 파트너 및 전용 런처를 포함한 게임 데이터 갱신
        /// </summary>
        /// <returns></returns>
        Task UpdateGameDataAsync();

        /// <summary>
        /// 순서가 변경 된 커스터 마이징 된 게임의 순서 목록 저장
        /// </summary>
        /// <returns></returns>
        Task UpdateCustomizedGameOrderAsync(bool isReset = false);

        /// <summary>
        /// 순서 변경 된 게임 순서를 업데이트<br/>
        /// UpdateGameOrders()에서 다시 로드할 때 이 변경된 순서와 메모리에 있는 게임 구성을 사용하여 보기를 만듦
        /// </summary>
        /// <param name="newGameOrder"></param>
        void UpdateCustomizedGameOrder(IEnumerable<GamePods> newGameOrder);

        /// <summary>
        /// All Installed Game and Move More Game Option<br />
        /// Used in the GameSelectNavigation Component
        /// </summary>
        /// <returns></returns>
        IEnumerable<PurpleHomeMenuItem> GetEnabledAndInstalledGameMenus(bool needReorder = false);
        /// <summary>
        /// Returns the configs for a pod that are either in service or installed, so ended games
        /// that are still installed are included.
        /// </summary>
        IEnumerable<IGameConfig> GetInServiceOrInstalledGameConfigs(GamePods gamePod);
    }
}
