/*
 * Numbers every message kind in blocks: gate messages from 0, authentication requests from 100,
 * chat requests from 200, server notifications from 300 and an IP authorization request at 400.
 * Inside a block, each member after the explicit value counts up by one.
 */
namespace Formula.Services.Sts
{
    public enum StsMessageType
    {
        #region CLI-GATE 메세지
        None,

        /// <summary>
        /// 인증서버와 연결을 유지하기 위해 5분 이내 통신해야 하는데 Normal PING이 사라짐에 따라 추가된 Message
        /// 2020.05.12 기준 CLI-GATE 권장사항 : URL 폐쇄 필요, Heart Beat 유지 필요
        /// </summary>
        Ping,

        /// <summary>
        /// CLI-GATE 메세지 중 에러 (StatusCode = 400)
        /// </summary>
        Error,

        #endregion

        #region 인증서버 트랜잭션
        RequestAuthLoginTokenStart = 100,
        RequestAuthTokenKeyData,
        RequestAuthKeyData,
        RequestAuthLoginStart,
        RequestIpAuthzSendAuthCode,       // 200053 observer.cli.authz | SendAuthCode처리
        RequestAuthVerifySecondaryAuth,
        RequestAuthLoginFinish,
        RequestAuthLogoutMyClient,
        RequestAuthRequestToken,
        RequestPushToken,
        /// <summary>
        /// Counting from 100, this member is 110. Inserting a member above it renumbers every later
        /// member of the block.
        /// </summary>
        RefreshUpdateKey,
        #endregion

        #region 채팅서버 트랜잭션

        RequestGetChannelInfo = 200,
        RequestGetChannelMembers,
        RequestCreateChannel,
        RequestCreateGroupChannel,
        RequestDeleteGroupChannel,
        RequestJoinChannel,
        RequestJoinGroupChannel,
        RequestLeaveChannel,
        RequestSetPermission,
        RequestUnsetPermission,
        RequestTalk,
        RequestWhisper,
        RequestSetChannelInfo,
        RequestInvite,
        RequestGetFileUploadUrl,
        RequestGetChannelMessages,
        RequestGeneralWhisper,
        RequestLogoutChannel,
        RequestEnablePush,
        RequestDisablePush,
        /// <summary>
        /// Counting from 200, this member is 220.
        /// </summary>
        RequestGetMemberChannels,

        #endregion

        #region 서버에서 통보

        NotificationChannelInfo = 300,
        NotificationUserInfo,
        NotificationTalk,
        NotificationWhisper,
        NotificationInvited,
        NotificationPresenceUserInfo,
        NotificationPresenceUserLogout,
        NotificationPresenceNoticeMessage,
        NotificationGeneralWhisper,
        NotificationAnnounceMessage,
        /// <summary>
        /// Counting from 300, this member is 310. A block that grew past 100 members would share
        /// values with the next block, which the compiler allows.
        /// </summary>
        NotificationPushMessage,

        #endregion

        #region IP AUTHZ
        RequestIpAuthzAddIp = 400,
        #endregion
    }
}
