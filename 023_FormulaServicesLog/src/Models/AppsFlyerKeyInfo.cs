/*
 * Immutable set of ten event key strings, one for each tracked stage. The stages are install,
 * download start, the 25, 50 and 75 percent download marks, download complete, game start, the
 * start and end of the weekly resource step, and lobby entry.
 */
namespace Formula.Services.Log.Models
{
    /// <summary>
    /// Apps Flyer Key 정보
    /// </summary>
    public class AppsFlyerKeyInfo
    {
        /// <summary>
        /// The ten string parameters all have the same type and are matched only by position, so
        /// swapping two arguments still compiles but stores a key under the wrong stage; named
        /// arguments avoid this.
        /// </summary>
        public AppsFlyerKeyInfo(string installGameKey, string downloadStartKey, string download25PercentKey, string download50PercentKey, string download75PercentKey, string downloadCompleteKey, string startGameKey, string weeklyResourceStart, string weeklyResourceEnd, string entryLobby)
        {
            InstallGameKey = installGameKey;
            DownloadStartKey = downloadStartKey;
            Download25PercentKey = download25PercentKey;
            Download50PercentKey = download50PercentKey;
            Download75PercentKey = download75PercentKey;
            DownloadCompleteKey = downloadCompleteKey;
            StartGameKey = startGameKey;
            WeeklyResourceStart = weeklyResourceStart;
            WeeklyResourceEnd = weeklyResourceEnd;
            EntryLobby = entryLobby;
        }

        public string InstallGameKey { get; }

        public string DownloadStartKey { get; }

        public string Download25PercentKey { get; }

        public string Download50PercentKey { get; }

        public string Download75PercentKey { get; }

        public string DownloadCompleteKey { get; }

        public string StartGameKey { get; }

        public string WeeklyResourceStart { get; }

        public string WeeklyResourceEnd { get; }

        public string EntryLobby { get; }
    }
}
