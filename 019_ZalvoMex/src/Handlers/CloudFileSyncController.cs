namespace ZalvoMex.Handlers
{
    /// <summary>
    /// The program's cloud file sync controller. Its interface declares no member yet, so it holds none.
    /// </summary>
    public class CloudFileSyncController : ICloudFileSyncController
    {
    }
}
