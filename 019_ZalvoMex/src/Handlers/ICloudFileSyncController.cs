namespace ZalvoMex.Handlers
{
    public interface ICloudFileSyncController
    {
    }
}
