/*
 * How a game supports languages: not at all, integrated or separated.
 */
namespace ZalvoMex.Models
{
    public enum GameLanguageSupportType
    {
        None,
        Integrated,
        Separated,
    }
}
