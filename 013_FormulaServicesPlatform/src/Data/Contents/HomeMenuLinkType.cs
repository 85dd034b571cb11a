/*
 * Link kinds In (0) and Out (1) for a home sub-menu.
 */
namespace Formula.Services.Platform.Data.Contents
{
    public enum HomeMenuLinkType
    {
        In = 0,
        Out = 1,
    }
}
