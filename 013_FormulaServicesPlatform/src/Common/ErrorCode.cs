namespace Formula.Services.Platform.Common
{
    /// <summary>
    /// 오류 코드.
    /// </summary>
    public enum ErrorCode
    {
        /// <summary>
        /// The values follow the service's numeric codes; changing a number breaks how responses
        /// are matched.
        /// </summary>
        NET_ERR_CHANNEL_MEMBER_EXISTS   = 3005, //< 이미 채널 참가중인 유저
        NET_ERR_CHANNEL_NOT_FOUND       = 3008, //< 채널이 상위 스코프에서 조회되지 않음
        NET_ERR_GROUP_NOT_FOUND         = 3019, //< 그룹을 상위 스코프에서 조회되지 않음

        NET_ERR_CHANNEL_ALREADY_EXISTS  = 8101, //< 이미 존재하는 채널임
        NET_ERR_CHANNEL_INVALID_REQUEST = 8102, //< 잘못된 요청임
        NET_ERR_CHANNEL_INVALID_PARAMETER = 8103, //< 잘못된 인자 지정 
        NET_ERR_CHANNEL_MEMBER_NOT_FOUND = 8104, //< 채널원 조회되지 않음
        NET_ERR_CHANNEL_MEMBER_BANNED = 8105, //< 제명된 멤버임

        NET_ERR_CHANNEL_TOO_MANY_MEMBER = 8106, //< 채널 참가 멤버가 너무 많음
        NET_ERR_CHANNEL_INVALID_SCOPE   = 8107, //< 사용이 불가능한 스코프
        NET_ERR_CHANNEL_INVALID_PASSWORD= 8108, //< 비밀번호가 맞지 않음
        NET_ERR_CHANNEL_INVALID_INVITE_TOKEN = 8109, //< 채널 초대 토큰이 맞지 않음

        NET_ERR_CHANNEL_PERMISSION_DENIED = 8110, //< 해당 행동이 허가되지 않음.

        NET_ERR_CHANNEL_ROLE_CHANGE_BLOCKED = 8111, //< 역할 변경이 스테이트에 의해 차단됨
        NET_ERR_CHANNEL_LISTENER_NOT_EXISTS = 8112, //< 리스너 엔터티가 존재 하지 않음

        NET_ERR_CHANNEL_MSG_FLOODING           = 8113, //< 채널에서 메시지 flooding 발생함
        NET_ERR_CHANNEL_USER_MSG_FLOODING      = 8114, //< 유저의 메시지 flooding 발생함

        NET_ERR_GROUP_INVALID_TOKEN            = 8201, //< 채널 토큰이 일치하지 않음
        NET_ERR_GROUP_INVALID_PARAMETER        = 8202, //< 잘못 된 인자 지정
        NET_ERR_CHANNEL_INVALID_GROUP_TOKEN    = 8203, //< 채널 그룹 토큰이 일치하지 않음
        NET_ERR_CHANNEL_INVALID_APPID          = 8204, //< 유효하지 않는 appid

        /// <summary>
        /// The 102xxx codes relate to local connection and login state.
        /// </summary>
        NET_ERR_CHANNEL_NOT_CONNECTED          = 102001, //< 네트워크 연결 없이 함수가 실행됨
        NET_ERR_CHANNEL_CONNECTION_FAILED      = 102002, //< 연결 오류 발생
        NET_ERR_CHANNEL_NOT_LOGGED_IN          = 102003, //< 로그인 상태가 아님
        NET_ERR_CHANNEL_ALREADY_CONNECTED      = 102004, //< 이미 연결된 상태
        NET_ERR_CHANNEL_NOT_INITIALIZED        = 102005, //< 초기화 되지 않음

        /// <summary>
        /// This is the only negative code.
        /// </summary>
        NET_ERR_SOCKET_IS_NOT_CONNECTED        = -1      //< 소켓 연결 상태가 아님
    }
}
