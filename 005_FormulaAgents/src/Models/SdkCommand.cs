/*
 * InvalidCommand is first, so it is the enum's default (0) value.
 */
namespace Formula.Agents.Models
{
    public enum SdkCommand
    {
        InvalidCommand,
        RequestStoreExchangeToken,
        ResponseStoreExchangeToken
    }
}
