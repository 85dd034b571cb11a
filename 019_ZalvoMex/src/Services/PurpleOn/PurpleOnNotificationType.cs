/*
 * Kinds of remote-play notice, from app reboot and server, login and capture errors to streaming
 * start, stop and maintenance start and end.
 */
namespace ZalvoMex.Services.PurpleOn
{
    public enum PurpleOnNotificationType
    {
        None,
        RebootApp,
        ServerError,
        WindowMinimizeError,
        WebRtcInitError,
        LoginFailError,
        StopStreaming,
        StartStreaming,
        GameClientError,
        CaptureError,
        IncompatibleProgram,
        StartStreamingMaintenance,
        EndStreamingMaintenance
    }
}
