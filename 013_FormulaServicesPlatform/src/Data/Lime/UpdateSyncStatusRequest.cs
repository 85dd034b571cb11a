/*
 * Immutable request carrying a device id and a SyncStatus, both set only by the constructor. With
 * no JsonProperty names, their keys follow the serializer settings.
 */
namespace Formula.Services.Platform.Data.Lime
{
    public sealed class UpdateSyncStatusRequest
    {
        public UpdateSyncStatusRequest(string deviceId, SyncStatus syncStatus)
        {
            DeviceId   = deviceId;
            SyncStatus = syncStatus;
        }

        public string    DeviceId   { get; }
        public SyncStatus SyncStatus { get; }
    }
}
