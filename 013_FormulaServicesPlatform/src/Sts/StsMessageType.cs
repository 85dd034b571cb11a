namespace Formula.Services.Platform.Sts
{
    /// <summary>
    /// StsMessageType
    /// </summary>
    public enum StsMessageType
    {
        /// <summary>
        /// Message type codes for the session channel, grouped by range: 1–2 control, 100s auth,
        /// 200s messenger, 300s notifications, 400s IP auth. Both ends must agree on every value.
        /// </summary>
        None = 0,

        /// <summary>
        /// Ping
        /// </summary>
        Ping = 1,

        /// <summary>
        /// 응답 오류
        /// </summary>
        Error = 2,

        #region Auth

        /// <summary>
        /// NortaRia 서버에 로그인을 시작한다.
        /// </summary>
        RequestAuthLoginTokenStart = 100,

        /// <summary>
        /// NortaRia 서버의 PublicKey 정보를 요청한다.
        /// </summary>
        RequestAuthTokenKeyData = 101,

        /// <summary>
        /// NortaRia 서버에 키 값을 전송한다.
        /// </summary>
        RequestAuthKeyData = 102,

        /// <summary>
        /// NortaRia 서버에 계정 정보를 전송, 로그인 처리를 요청한다.
        /// </summary>
        RequestAuthLoginStart = 103,

        /// <summary>
        /// 추가 ip 확인을 위한 인증 코드 재발송 요청.
        /// </summary>
        RequestIpAuthzSendAuthCode = 104,

        /// <summary>
        /// 2차 인증(NcAutho, OTP)요청
        /// </summary>
        RequestAuthVerifySecondaryAuth = 105,

        /// <summary>
        /// NortaRia 서버에 마지막 로그인 처리를 요청한다.
        /// </summary>
        RequestAuthLoginFinish = 106,

        /// <summary>
        /// NortaRia 서버에 로그아웃을 요청한다.
        /// </summary>
        RequestAuthLogoutMyClient = 107,

        /// <summary>
        /// 클라이언트 토큰 갱신을 위해 NcId에 토큰을 요청한다.
        /// </summary>
        RequestAuthRequestToken = 108,

        /// <summary>
        /// Push message 발송을 위한 디바이스 토큰 등록 요청
        /// </summary>
        RequestPushToken = 109,

        /// <summary>
        /// NortaRia 서버에 암/복호화 키 갱신 요청
        /// </summary>
        RefreshUpdateKey = 110,

        #endregion Auth

        #region Messenger

        /// <summary>
        /// 채널 상세 정보 요청
        /// </summary>
        RequestGetChannelInfo = 200,

        /// <summary>
        /// 채널 참여자 정보 요청
        /// </summary>
        RequestGetChannelMembers = 201,

        /// <summary>
        /// Private 채널 생성
        /// </summary>
        RequestCreateChannel = 202,

        /// <summary>
        /// Group 채널 생성
        /// </summary>
        RequestCreateGroupChannel = 203,

        /// <summary>
        /// Group 채널 제거
        /// </summary>
        RequestDeleteGroupChannel = 204,

        /// <summary>
        /// Private 채널 참여
        /// </summary>
        RequestJoinChannel = 205,

        /// <summary>
        /// Group 채널 참여
        /// </summary>
        RequestJoinGroupChannel = 206,

        /// <summary>
        /// Owner 채널 탈퇴
        /// </summary>
        RequestLeaveChannel = 207,

        /// <summary>
        /// 채널 권환 설정
        /// </summary>
        RequestSetPermission = 208,

        /// <summary>
        /// 채널 권한 해제
        /// </summary>
        RequestUnsetPermission = 209,

        /// <summary>
        /// Talk 메시지 전송
        /// </summary>
        RequestTalk = 210,

        /// <summary>
        /// Whisper 메시지 전송
        /// </summary>
        RequestWhisper = 211,

        /// <summary>
        /// 채널 설정 변경
        /// </summary>
        RequestSetChannelInfo = 212,

        /// <summary>
        /// 유저 초대
        /// </summary>
        RequestInvite = 213,

        /// <summary>
        /// The messenger codes from 214 on are numbered in sequence with the requests above.
        /// </summary>
        RequestGetFileUploadUrl = 214, // 파일 업로드용 URL 요청.

        RequestGetChannelMessages = 215,    // 채널 메시지 요청.

        RequestGeneralWhisper = 216, // General Whisper 메시지 요청.

        /// <summary>
        /// The event is handled at the moment this message is delivered, not when it is
        /// acknowledged.
        /// </summary>
        RequestLogoutChannel = 217, // 채팅 로그아웃(이메시지 전달 시점에 이벤트 처리) 요청.

        RequestEnablePush = 218, // 채널 푸시 알람 수신동의

        RequestDisablePush = 219, // 채널 푸시 알람 수신거부

        /// <summary>
        /// Lists the chat rooms the user belongs to.
        /// </summary>
        RequestGetMemberChannels = 220,   // 유저가 속한 체팅룸 목록 요청

        #endregion Messenger

        #region Notification

        /// <summary>
        /// 채널 정보
        /// </summary>
        NotificationChannelInfo = 300,

        /// <summary>
        /// 유저 정보
        /// </summary>
        NotificationUserInfo = 301,

        /// <summary>
        /// Talk 메시지
        /// </summary>
        NotificationTalk = 302,

        /// <summary>
        /// Whisper 메시지
        /// </summary>
        NotificationWhisper = 303,

        /// <summary>
        /// 초대
        /// </summary>
        NotificationInvited = 304,

        /// <summary>
        /// Presence 유저 정보
        /// </summary>
        NotificationPresenceUserInfo = 305,

        /// <summary>
        /// 다른 로그인 발생시
        /// </summary>
        NotificationPresenceUserLogout = 306,

        /// <summary>
        /// Presence 메시지
        /// </summary>
        NotificationPresenceNoticeMessage = 307,

        /// <summary>
        /// General Whisper 메시지
        /// </summary>
        NotificationGeneralWhisper = 308,

        /// <summary>
        /// Announce 메시지
        /// </summary>
        NotificationAnnounceMessage = 309,

        /// <summary>
        /// 푸시 메시지
        /// </summary>
        NotificationPushMessage = 310,

        /// <summary>
        /// NRA 등록 게임 상태값 변경
        /// </summary>
        NotificationNotifyPlayEnded = 311,

        #endregion Notification



        #region Ip-Auth

        /// <summary>
        /// Ip 차단 서비스에 대한 ip 추가를 요청합니다.
        /// checkIp 호출시에 정상 처리 되어 있으면
        /// AddIp 요청을 할 필요 없습니다.
        /// ip대역의 경우는 allow 기능이 있기 때문에 ip를 추가해 줘야 합니다.
        /// </summary>
        RequestIpAuthzAddIp = 400,

        #endregion Ip-Auth
    }
}
