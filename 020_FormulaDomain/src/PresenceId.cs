/*
 * Lists presence variants, each labelled with its brand display name through
 * PurpleBrandNameAttribute.
 */
namespace Formula.Domain
{
    public enum PresenceId
    {
        [PurpleBrandName("PURPLE")]
        Purple = 0,

        [PurpleBrandName("PURPLE (TW)")]
        PurpleNct = 1,

        [PurpleBrandName("パープル(PURPLE)")]
        PurpleNcj = 2
    }
}
