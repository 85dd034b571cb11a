/*
 * Marks a field with an argument string, read through Argument; it may be applied only to fields.
 */
namespace Formula.Agents.Models
{
    [System.AttributeUsage(System.AttributeTargets.Field)]
    public class PurpleBoxArgumentAttribute : System.Attribute
    {
        public PurpleBoxArgumentAttribute(string argument)
        {
            Argument = argument;
        }

        public string Argument { get; }
    }
}
