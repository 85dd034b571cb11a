namespace Formula.Services.Platform.Data.PurpleConsole.Parameters
{
    /// <summary>
    /// Values for the include query parameter. Each matches the JSON property it fills in
    /// GameResponse.
    /// </summary>
    public class PurpleConsoleGameIncludeNames
    {
        /// <summary>
        /// Include 파라메터에 _user_authorizations 가 포함되어 _metadata.needAuth 이 true 경우 호출 가능
        /// </summary>
        public const string UserAuthorizations = "_user_authorizations";
        
        /// <summary>
        /// Fills GameResponse.Builds when requested.
        /// </summary>
        public const string Builds = "_builds";
        
        /// <summary>
        /// Fills GameResponse.PurpleWorksResource when requested.
        /// </summary>
        public const string PurpleWorkResource = "_pw_resource";
    }
}
