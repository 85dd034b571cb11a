/*
 * String codes for the two box targets, "talk" and "box".
 */
namespace Formula.Agents.Models
{
    public static class PurpleBoxCode
    {
        public const string Talk = "talk";
        public const string Box = "box";
    }
}
