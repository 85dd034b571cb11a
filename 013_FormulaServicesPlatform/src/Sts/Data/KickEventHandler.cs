/*
 * Event signature that passes the sender and the KickReason for a closed connection.
 */
namespace Formula.Services.Platform.Sts.Data
{
    public delegate void KickEventHandler(object sender, KickReason reason);
}
