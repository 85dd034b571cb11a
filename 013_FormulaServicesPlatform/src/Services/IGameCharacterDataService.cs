using System.Threading.Tasks;
using Formula.Data.Game;
using Formula.Services.Platform.Data.Character;

namespace Formula.Services.Platform.Services
{
    /// <summary>
    /// Reads the last-played character locally, without a server call.
    /// </summary>
    public interface IGameCharacterDataService
    {
        /// <summary>
        /// 마지막 플레이한 게임의 캐릭터 정보 요청(로컬)
        /// </summary>
        /// <param name="gameInfo">게임 정보</param>
        /// <returns>게임별 캐릭터 정보</returns>
        Task<GameCharacterData> GetLastGameCharacterDataAsync(GameInfo gameInfo, string languageCode);
    }
}
