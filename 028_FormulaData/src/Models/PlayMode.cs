/*
 * Play modes from Init = 0 through Test = 7, numbered in order.
 */
namespace Formula.Data.Models
{
    public enum PlayMode
    {
        Init = 0,
        Obt,
        Cbt,
        Fgt,
        Soon,
        New,
        Update,
        Test,
    }
}
