/*
 * Enumerates badge kinds; None is zero, so unset values default to None.
 */
namespace Formula.Data.Models
{
    public enum BadgeKind
    {
        None  = 0,
        Chatting = 1,
        Notification = 2,
        Dot = 3
    }
}
