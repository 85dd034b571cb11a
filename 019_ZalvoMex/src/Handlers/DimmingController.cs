namespace ZalvoMex.Handlers
{
    /// <summary>
    /// Dims one area of the screen; the dimming service keeps one per area.
    /// </summary>
    public class DimmingController
    {
    }
}
