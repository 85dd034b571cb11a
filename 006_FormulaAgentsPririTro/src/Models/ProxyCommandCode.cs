/*
 * Proxy command codes; Exit, the only member, has the value 1.
 */
namespace Formula.Agents.PririTro.Models
{
    public enum ProxyCommandCode
    {
        Exit = 1
    }
}
