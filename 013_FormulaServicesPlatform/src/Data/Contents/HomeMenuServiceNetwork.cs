/*
 * Values None (0) and All (1), read from JSON key menuWhether.
 */
namespace Formula.Services.Platform.Data.Contents
{
    public enum HomeMenuServiceNetwork
    {
        None = 0,
        All = 1,
    }
}
