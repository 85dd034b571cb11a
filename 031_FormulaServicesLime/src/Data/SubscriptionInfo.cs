namespace Formula.Services.Lime.Data
{
    /// <summary>
    /// The "subscriptionInfo" part of a login result; LimeGate only passes it on.
    /// </summary>
    public class SubscriptionInfo
    {
    }
}
