/*
 * States of an update center item: working, pending or updatable.
 */
namespace ZalvoMex.Models
{
    public enum UpdateCenterItemType
    {
        Working,
        Pending,
        Updatable,
    }
}
