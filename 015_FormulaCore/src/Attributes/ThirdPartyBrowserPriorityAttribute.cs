namespace Formula.Core.Attributes
{
    public sealed class ThirdPartyBrowserPriorityAttribute : PriorityBaseAttribute
    {
        public ThirdPartyBrowserPriorityAttribute(int priority) : base(priority)
        {
        }
    }
}
