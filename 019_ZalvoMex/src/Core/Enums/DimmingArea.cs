/*
 * The areas that can be dimmed; Native is the only one.
 */
namespace ZalvoMex.Core.Enums
{
    public enum DimmingArea
    {
        Native
    }
}
