namespace Formula.Infrastructure.Logis.Core
{
    /// <summary>
    /// A log client that buffers records until Flush sends them.
    /// </summary>
    public interface ILogisServiceCore
    {
        void Flush();
    }
}
