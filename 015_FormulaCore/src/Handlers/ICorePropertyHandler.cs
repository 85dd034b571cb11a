namespace Formula.Core.Handlers
{
    public interface ICorePropertyHandler
    {
        string HeaderPpSidKey { get; }

        string HeaderNcPublisherKey { get; }

        string UserFlowSessionId { get; }

        void InitProperties();
    }
}
