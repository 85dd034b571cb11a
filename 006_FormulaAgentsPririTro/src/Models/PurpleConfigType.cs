/*
 * Configuration kinds: TextLang is 1 and AutoRun is 2, the latter written in hex.
 */
namespace Formula.Agents.PririTro.Models
{
    public enum PurpleConfigType
    {
        TextLang = 1,
        AutoRun = 0x02
    }
}
