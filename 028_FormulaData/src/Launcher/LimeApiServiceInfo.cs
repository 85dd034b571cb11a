namespace Formula.Data.Launcher
{
    /// <summary>
    /// The Lime chat gateway: host and port as for the other gateways, plus the API version it
    /// is called with.
    /// </summary>
    public class LimeApiServiceInfo : NcGatewayInfo
    {
        public string Version { get; set; }
    }
}
