/*
 * Publisher kinds; None is the zero default and OneStore the only named publisher.
 */
namespace Formula.Data.Game
{
    public enum PublisherType
    {
        None,
        OneStore,
    }
}
