namespace Formula.Core.Attributes
{
    public sealed class MainBrowserPriorityAttribute : PriorityBaseAttribute
    {
        public MainBrowserPriorityAttribute(int priority) : base(priority)
        {
        }
    }
}
