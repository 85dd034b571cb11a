/*
 * Channel states; Working is zero, so it is the default value.
 */
namespace Formula.States.Data
{
    public enum ChannelStatus
    {
        Working = 0,
        Pending = 1,
        Canceling = 2
    }
}
