/*
 * Custom map event names; ToNameString appends a push id to Open and Receive.
 */
namespace Formula.Services.Log.Enums
{
    public enum MapCustomName
    {
        Open = 0,
        Receive,
        RunGameStopped,
        Completed,
        DownloadStart,
        UpdateStart,
        Added,
        Removed,
        GameMonitored,
        RunGameStarted,
    }
}
