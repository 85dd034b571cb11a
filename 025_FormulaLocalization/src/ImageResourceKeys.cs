namespace Formula.Localization
{
    /// <summary>
    /// Fixed string keys for launcher images. Every member is a const, so its value is copied into
    /// each assembly that reads it at build time; changing a value means rebuilding those callers
    /// as well.
    /// </summary>
    public static class ImageResourceKeys
    {
        // Quick Bar

        //*기본로그는 Pack URI로 관리하여야한다. (기본로고는 리소스가 분리되어 있어 단일 URI로 관리 안됨)
        public const string PurpleLogo = "/PurpleStyles;component/Assets/Skin/default/purple_logo.ico";
        /// <summary>
        /// 기본로고
        /// </summary>
        public const string None = "None";
        /// <summary>
        /// 게임 이용등급
        /// </summary>
        public const string GameRating = "game_rating";
        /// <summary>
        /// 업데이트 센터
        /// </summary>
        public const string UpdateCenter = "update_center";
        /// <summary>
        /// 공지사항, 고객센터
        /// </summary>
        public const string Alarm = "alarm";
        /// <summary>
        /// 게임대장
        /// </summary>
        public const string GameGate = "game_gate";
        /// <summary>
        /// 이벤트
        /// </summary>
        public const string BI = "bi";
        /// <summary>
        /// 핍팔장(Background)
        /// </summary>
        public const string BG = "bg";
        /// <summary>
        /// 멀티플레이/소식
        /// </summary>
        public const string MultiplayList = "multiplay_list";

        // LogIn

        /// <summary>
        /// LogIn 마이페이지
        /// </summary>
        public const string MyPage = "my_page";
        /// <summary>
        /// LogIn 실시간상담
        /// </summary>
        public const string StreamingMessage = "streaming_message";
        /// <summary>
        /// LogIn 연동중
        /// </summary>
        public const string ThirdPartyWaiting = "third_party_waiting";

        // Opti-In

        /// <summary>
        /// 로그인/회원가입
        /// </summary>
        public const string Login = "login";
        /// <summary>
        /// 휴대폰번호로 시작하기
        /// </summary>
        public const string PhoneNumber = "phone_number";
        /// <summary>
        /// 페이스북으로 시작하기 (아이콘만)
        /// </summary>
        public const string Facebook = "Facebook";
        /// <summary>
        /// 구글아이디로 시작하기 (아이콘만)
        /// </summary>
        public const string Google = "Google";
        /// <summary>
        /// 애플아이디로 시작하기 (아이콘만)
        /// </summary>
        public const string Apple = "Apple";
        /// <summary>
        /// 트위터로 시작하기 (아이콘만)
        /// </summary>
        public const string Twitter = "Twitter";
        /// <summary>
        /// 라인으로 시작하기 (아이콘만)
        /// </summary>
        public const string Line = "Line";
        /// <summary>
        /// 블키로 시작하기 (아이콘만)
        /// </summary>
        public const string VK = "VK";
        /// <summary>
        /// 계정 ID로 로그인
        /// </summary>
        public const string NortaRia = "nortaria";
        /// <summary>
        /// 원스토어로 시작하기
        /// </summary>
        public const string OneStore = "onestore";

        // 게임대장

        /// <summary>
        /// 설치해서 이용하기
        /// </summary>
        public const string GameInstallation = "game_installation";
        /// <summary>
        /// 카드사진 (aos,ios)
        /// </summary>
        public const string GameCard = "game_card";
        /// <summary>
        /// 아이콘사진 (aos,ios)
        /// </summary>
        public const string GameIcon = "game_icon";
        /// <summary>
        /// 게임행성기본(배경)
        /// </summary>
        public const string GameBackground = "game_bg";
        /// <summary>
        /// Key values mix cases: the platform and sign-in provider keys are capitalized while most
        /// others are lower snake case. Any lookup that compares them case-sensitively needs the
        /// exact spelling kept.
        /// </summary>
        public const string QrCode = "qr_code";
        /// <summary>
        /// AOS and IOS are the platform names the game card and game icon keys above refer to.
        /// </summary>
        public const string AOS = "AOS";
        public const string IOS = "IOS";
        /// <summary>
        /// Steam and Nintendo are platform keys grouped with AOS and IOS, and they use the same
        /// capitalized spelling.
        /// </summary>
        public const string Steam = "Steam";
        public const string Nintendo = "Nintendo";
    }
}
