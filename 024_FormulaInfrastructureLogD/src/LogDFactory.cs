using Formula.Core.Handlers;

namespace Formula.Infrastructure.LogD
{
    /// <summary>
    /// Creates LogDService instances for one LogD host, device and publisher.
    /// </summary>
    public class LogDFactory : ILogDFactory
    {
        private readonly string _host;
        private readonly string _deviceId;
        private readonly string _publisherName;
        private readonly ICorePropertyHandler _corePropertyHandler;

        public LogDFactory(string host, string deviceId, string publisherName, ICorePropertyHandler corePropertyHandler)
        {
            _host = host;
            _deviceId = deviceId;
            _publisherName = publisherName;
            _corePropertyHandler = corePropertyHandler;
        }

        public ILogDService Create()
        {
            return new LogDService(_host, _deviceId, _publisherName, _corePropertyHandler);
        }
    }
}
