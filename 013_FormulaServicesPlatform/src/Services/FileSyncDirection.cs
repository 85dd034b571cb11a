/*
 * Copy direction for a conflicting save file; the cloud compare conflict callback returns it as
 * nullable.
 */
namespace Formula.Services.Platform.Services
{
    public enum FileSyncDirection
    {
        CloudToLocal,
        LocalToCloud
    }
}
