using System;


namespace Formula.Core.Helpers
{
    /// <summary>
    /// .ini 파일에서 사용하는 키 값.
    /// </summary>
    public static class FileStorageKeys
    {
        /// <summary>
        /// 런처 아이디
        /// </summary>
        public const string LauncherId = "LauncherIdv2";

        /// <summary>
        /// 지도 순서
        /// </summary>
        public const string MapSequence = "MapSequence";

        /// <summary>
        /// Each constant is a key in the settings file, so changing its text orphans values already
        /// saved under the old key.
        /// </summary>
        public const string WindowLayoutKey = "WindowLayout";

        public const string IsNewBenchmarkKey = "IsNewBenchmarkKey";

        public const string IsNewGameBuild = "IsNewGameBuild";

        public const string MenuGroupExpansionKey = "MenuGroupExpansionKey";

        public const string AdvertisementPopupKey = "AdvertisementPopupKeyV2";

        public const string AdvertisementRuntimePopupKey = "AdvertisementRuntimePopupKey";

        public const string SpecialTooltipKey = "SpecialTooltipKey";

        public const string PurpleLiveAdvertisementPopupKey = "PurpleLiveAdvertisementPopupKey";

        public const string LastSignInUserId = "LastSignInUserId";

        /// <summary>
        /// QR 로그인 기능 검사 날짜
        /// </summary>
        public const string LastQrLoginFeatureCheckDate = "LastQrLoginFeatureCheckDate";

        /// <summary>
        /// 최신 게임 빌드와 공개날짜를 조회하기 위한 키 만든다.
        /// </summary>
        /// <param name="userId">사용자 계정 ID</param>
        /// <param name="gamePod">게임 포드 식별자</param>
        /// <returns>Ini에서 사용될 키</returns>
        public static string GetLatestGameBuildKey(string userId, string gamePod)
        {
            // No null checks here, so a null userId or gamePod becomes an empty segment, e.g. null
            // and "p1" give "-LatestGameBuild-p1".
            return userId + "-LatestGameBuild-" + gamePod;
        }

        /// <summary>
        /// 사용자 ID로 게임 메뉴 캐시 Ini에서 사용되는 키 문자열을 만든다.
        /// </summary>
        /// <param name="userId">사용자 ID</param>
        /// <returns>키 문자열</returns>
        public static string GetUserGameMenuKey(string userId)
        {
            // Null and empty are rejected, but a whitespace-only ID still passes, unlike the
            // checks in the methods below.
            if (string.IsNullOrEmpty(userId))
            {
                throw new ArgumentNullException(nameof(userId));
            }

            return userId + "-MenuGroup-Game";
        }

        /// <summary>
        /// 게임 아이디로 설치 유무를 알기 위한 키를 만든다.
        /// </summary>
        /// <param name="gameId">게임 ID</param>
        /// <returns>키</returns>
        public static string GetGameInstallationStatus(string gameId)
        {
            if (string.IsNullOrWhiteSpace(gameId))
            {
                throw new ArgumentNullException(nameof(gameId));
            }

            // Example: gameId "g1" gives "g1-InstallationStatus-V2".
            return gameId + "-InstallationStatus-V2";
        }

        /// <summary>
        /// 스토어 버전 정보를 저장하기 위한 키를 만든다.
        /// </summary>
        /// <param name="regionType">아시아, 글로벌 여부</param>
        /// <returns>키</returns>
        public static string GetStoreVersion(string regionType)
        {
            if (string.IsNullOrWhiteSpace(regionType))
            {
                throw new ArgumentNullException(nameof(regionType));
            }

            // Example: regionType "Asia" gives "StoreVersion-Asia".
            return "StoreVersion-" + regionType;
        }

        /// <summary>
        /// 게시판에서 마지막에 본 게시물을 조회하기 위한 키를 만든다.
        /// </summary>
        /// <param name="userId">사용자 아이디</param>
        /// <param name="boardAlias">게시판 별칭</param>
        /// <returns>키</returns>
        public static string GetLastArticle(string userId, string boardAlias)
        {
            if (string.IsNullOrWhiteSpace(userId))
            {
                throw new ArgumentNullException(nameof(userId));
            }

            // boardAlias is not checked, so a null alias yields a key ending in "-".
            return "LastArticle-" + userId + "-" + boardAlias;
        }

        /// <summary>
        /// 마지막 게임 캐릭터 데이터 조회를 위한 키를 만든다.
        /// </summary>
        /// <param name="userId">사용자 ID</param>
        /// <param name="gameId">게임 ID</param>
        /// <returns>키</returns>
        public static string GetLastGameCharacterData(string userId, string gameId)
        {
            if (string.IsNullOrWhiteSpace(userId))
            {
                throw new ArgumentNullException(nameof(userId));
            }

            if (string.IsNullOrWhiteSpace(gameId))
            {
                throw new ArgumentNullException(nameof(gameId));
            }

            // Example: userId "u1" and gameId "g1" give "LastGameCharacterData-u1-g1".
            return "LastGameCharacterData-" + userId + "-" + gameId;
        }

        /// <summary>
        /// 새로운 빌드 체크를 위한 키를 만든다.
        /// </summary>
        /// <param name="buildId">빌드 아이디</param>
        /// <returns>키</returns>
        public static string GetIsNewGameBuild(string buildId)
        {
            if (string.IsNullOrWhiteSpace(buildId))
            {
                throw new ArgumentNullException(nameof(buildId));
            }

            return "IsNewGameBuild-" + buildId;
        }

        /// <summary>
        /// 멀티계정 사용자 목록 조회를 위한 키를 만든다.
        /// </summary>
        /// <param name="userId">사용자 ID</param>
        /// <returns>키</returns>
        public static string GetMultiAccountsKey(string userId)
        {
            // With no check, a null userId gives the key "-MultiAccounts".
            return userId + "-MultiAccounts";
        }

        /// <summary>
        /// mainUserId is not checked, so a null main ID becomes an empty first segment.
        /// </summary>
        public static string GetGameUserInfoKey(string mainUserId, string subUserId, string gameId)
        {
            if (subUserId == null)
            {
                throw new ArgumentNullException(nameof(subUserId));
            }

            if (gameId == null)
            {
                throw new ArgumentNullException(nameof(gameId));
            }

            // Example: "m", "s", "g" give "m-s-g-GameUserInfo".
            return mainUserId + "-" + subUserId + "-" + gameId + "-GameUserInfo";
        }
    }
}
