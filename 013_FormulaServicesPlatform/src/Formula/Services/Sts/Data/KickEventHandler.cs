/*
 * Event signature that pairs the sender with the KickReason for the kick.
 */
namespace Formula.Services.Sts.Data
{
    public delegate void KickEventHandler(object sender, KickReason reason);
}
