using Formula.Data.Game;
using Formula.Services.Platform.Data.Character;
using ZalvoMex.Models.GameUsers;
using PurpleAgentRemote;

namespace ZalvoMex.Services.Game
{
    /// <summary>
    /// 게임 사용자 특성 핸들러 인터페이스
    /// </summary>
    public interface IGameUserCharacterHandler
    {
        /// <summary>
        /// 게임 사용자 특성 설정
        /// </summary>
        /// <param name="gameUser">게임 사용자</param>
        /// <param name="instanceInfo">인스턴스 정보</param>
        void SetGameUserCharacter(GameUser gameUser, InstanceInfo instanceInfo);

        /// <summary>
        /// 게임 사용자 특성 설정
        /// </summary>
        /// <param name="gameUser">게임 사용자</param>
        /// <param name="gameCharacterData">게임 캐릭터 정보</param>
        void SetGameUserCharacter(GameUser gameUser, GameCharacterData gameCharacterData);
    }
}
