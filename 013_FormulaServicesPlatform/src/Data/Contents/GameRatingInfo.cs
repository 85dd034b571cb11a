namespace Formula.Services.Platform.Data.Contents
{
    /// <summary>
    /// Holds the settings for checking a player's age against a game's content rating. It carries
    /// two age modes, ValidationMode and GameArgumentAgeMode, which are set independently and never
    /// reconciled here.
    /// </summary>
    public class GameRatingInfo
    {
        /// <summary>
        /// 검색할 앱 아이디
        /// </summary>
        public string AppId { get; set; }
        /// <summary>
        /// 연령 체크 모드
        /// </summary>
        public Formula.Data.Game.AgeApplyMode ValidationMode { get; set; }
        /// <summary>
        /// e.g:GRAC, ESRB
        /// </summary>
        public Formula.Data.Game.GameRatingSystem RatingSystem { get; set; }
        /// <summary>
        /// 년령.
        /// </summary>
        public int Age { get; set; }
        /// <summary>
        /// 인수가 넘겨온 age 체크 모드
        /// </summary>
        public Formula.Data.Game.AgeApplyMode GameArgumentAgeMode { get; set; }
        /// <summary>
        /// UI  연령 컬렉션.
        /// </summary>
        public int[] DisplayRatingAges { get; set; }
    }
}
