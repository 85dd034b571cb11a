namespace Formula.Data.Game
{
    /// <summary>
    /// Group key made from code and group type, such as "lin2_Development".
    /// </summary>
    public class GroupId : Id
    {
        /// <summary>
        /// Class Initialize
        /// </summary>
        /// <param name="gameCode">게임 코드.</param>
        /// <param name="gameGroupType">
        /// 게임 그룹 판별 구분.
        /// <see cref="GameInfo"/>
        /// <para>
        /// <list type="bullet">
        /// <item>
        /// <see cref="GameGroupType.Live"/>.
        /// </item>
        /// <item>
        /// <see cref="GameGroupType.Development"/>.
        /// </item>
        /// </list>
        /// </para>
        /// </param>
        public GroupId(string gameCode, GameGroupType gameGroupType)
            : base($"{gameCode}_{gameGroupType}")
        {
            // GameCode can still be set later, but Value keeps the code it was built with.
            GameCode = gameCode;
            GameGroupType = gameGroupType;
        }

        /// <summary>
        /// 그룹 게임 구분을 나타냅니다.
        /// </summary>
        public GameGroupType GameGroupType { get; }
        /// <summary>
        /// 게임 구분을 나타냅니다.
        /// </summary>
        public string GameCode { get; set; }

        /// <summary>
        /// Prints the combined value, for example "GroupId: tl_Live".
        /// </summary>
        public override string ToString()
        {
            return $"GroupId: {Value}";
        }
    }
}
