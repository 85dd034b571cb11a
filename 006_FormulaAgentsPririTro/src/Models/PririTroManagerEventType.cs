/*
 * Kinds of manager event, numbered implicitly from 0 (Status) upward.
 */
namespace Formula.Agents.PririTro.Models
{
    public enum PririTroManagerEventType
    {
        Status,
        Notify,
        GameControl,
        PurpleControl,
        RequestToken,
        Streaming,
        PurpleConfig
    }
}
