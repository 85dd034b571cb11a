using Formula.Services.Log.Models;

namespace Formula.Services.Log.Handlers
{
    /// <summary>
    /// Implementations adjust string properties before log properties are built, then extract the
    /// game id and game pod as a pair.
    /// </summary>
    public interface ILogPropsBuildHandler
    {
        /// <summary>
        /// PrePropBuild
        /// </summary>
        /// <param name="stringProps">stringProps</param>
        void PrePropBuild(StringProps stringProps);
        /// <summary>
        /// GetGameIdAndGamePod
        /// </summary>
        /// <param name="stringProps">stringProps</param>
        (string, string) GetGameIdAndGamePod(StringProps stringProps);
    }
}
