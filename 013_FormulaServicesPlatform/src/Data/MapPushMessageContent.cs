namespace Formula.Services.Platform.Data
{
    /// <summary>
    /// What a push message shows.
    /// </summary>
    public class MapPushMessageContent
    {
    }
}
