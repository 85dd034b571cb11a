namespace Formula.Services.Lime.Data
{
    /// <summary>
    /// Lime Push Method 정의
    /// Lime TB_COMMON_PUSH_METHOD 참조
    /// </summary>
    public enum LimePushMethod
    {
        /// <summary>
        /// 전송 유형이 없는 경우 (빈문자열, 잘못된 문자열)
        /// </summary>
        None,

        /// <summary>
        ///  채팅 메시지 수신
        /// </summary>
        ChatMessage,

        /// <summary>
        ///  채팅 대화방 초대 조건 충복
        /// </summary>
        Activate,

        /// <summary>
        ///  커뮤니티 글에 댓글 작성됨
        /// </summary>
        ArticleComment,

        /// <summary>
        ///  대화방에서 음성 채팅 시작됨
        /// </summary>
        StartVoiceChat,

        /// <summary>
        ///  커뮤니티 글에 좋아요 눌려짐
        /// </summary>
        ArticleLike,

        /// <summary>
        ///  채팅 대화방 추방 (강퇴)
        /// </summary>
        ChatDeport,

        /// <summary>
        ///  채팅 대화방 초대
        /// </summary>
        ChatInvite,

        /// <summary>
        ///  쿠폰 배포
        /// </summary>
        Coupon,

        /// <summary>
        ///  채팅 행성 비밀문서가 배포되고 대화방 초대 토큰이 지급
        /// </summary>
        ChatTimer,

        /// <summary>
        ///  길드 초대 토큰 전달
        /// </summary>
        GuildInvite,

        /// <summary>
        ///  행성 공식 알림 알람
        /// </summary>
        ChatMessageTimer,
    }

    /// <summary>
    /// Lime Push Message Type 정의
    /// Lime Push.PushMessage.Message.Type 참조
    /// </summary>
    public enum LimePushMessageType
    {
        /// <summary>
        ///  클라이언트에 Push 이벤트 발생
        /// </summary>
        Event,

        /// <summary>
        ///  클라이언트에 Push 발생 메세지
        /// </summary>
        Message,

        /// <summary>
        ///  Push 발생으로 노티 메세지에 데이터 전송
        /// </summary>
        Noti,
    }

    /// <summary>
    /// 게임 채널 타입 정의
    /// 게임별로 관리하는 채널 타입이 다를 수 있으므로, 이 Enum 값에서 게임에 해당하는 채널 값을 결정한다.
    /// </summary>
    public enum GameChannelType
    {
        /// <summary>
        /// NONE comes first so that default(GameChannelType), including an unset field, is 0 and
        /// means no channel. Members take their numbers from position, so inserting or reordering
        /// them renumbers every later value.
        /// </summary>
        NONE,
        WORLD,
        REGION,
        LINE,
        GUILD,
        MERCENARY,
        PARTY,
        ONE_ON_ONE,
        INTERWORLD,
        ALLIANCE,
        ALERT,
    }

    /// <summary>
    /// Lime 메세지 상세 타입 정의
    /// </summary>
    public static class LimeDetailMessageTypes
    {
        /// <summary>
        /// These are const fields, so their values are copied into each calling assembly at build
        /// time. Changing one means rebuilding every consumer. string == compares these values
        /// ordinally and case-sensitively, so "chat" does not match Chat.
        /// </summary>
        public const string Chat = "CHAT";
        public const string Image = "IMAGE";
        public const string Nemo = "NEMO";
        public const string Publish = "PUBLISH";
        public const string Timer = "TIMER";
        public const string Boss = "BOSS";
        public const string Invite = "INVITE";
        public const string Text = "TEXT";
        public const string Normal = "NORMAL";
        public const string Promotion = "PROMOTION";
        public const string Guild = "GUILD";
        public const string GuildUnion = "GUILD_UNION"; //길드 연합 공지메세지
        /// <summary>
        /// GuildFederation and GuildFederation2 share a description but are distinct strings. A
        /// check for one never matches the other.
        /// </summary>
        public const string GuildFederation = "GUILD_FEDERATION"; //길드 자치 권리 위원회 공지메세지
        public const string GuildFederation2 = "GUILD_FEDERATION2"; //길드 자치 권리 위원회 공지메세지
        /// <summary>
        /// Every value here is an upper-case literal, and multi-word values use underscores, such
        /// as GUILD_FRIENDLY.
        /// </summary>
        public const string GuildFriendly = "GUILD_FRIENDLY"; //길드 우호
    }
}
