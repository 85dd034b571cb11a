/*
 * Immutable launch settings for the proxy process, stored without validation. ToString formats
 * every value for logs, while ToArguments builds the command line as /Name:"value" pairs. Several
 * switch names differ from the property names: ActionUserId goes out as AcctGUID, ServiceNetwork
 * as NetworkType and Language as PurpleLang. Path is left out of the arguments because the
 * executor uses it to locate and start the file.
 */
namespace Formula.Agents.PririTro.Models
{
    public class PurpleOnProxyStartInfo
    {
        public PurpleOnProxyStartInfo(int port, string cliGateHost, int cliGatePort, string actionUserId,
            int serviceNetwork, string path,
            string language, string countryCode, int userCenter, uint startTick, int isICafe, string companyCode)
        {
            Port = port;
            CliGateHost = cliGateHost;
            CliGatePort = cliGatePort;
            ActionUserId = actionUserId;
            ServiceNetwork = serviceNetwork;
            Path = path;
            Language = language;
            CountryCode = countryCode;
            UserCenter = userCenter;
            StartTick = startTick;
            IsICafe = isICafe;
            CompanyCode = companyCode;
        }
        public int Port { get; }
        public string CliGateHost { get; }
        public int CliGatePort { get; }
        public string ActionUserId { get; }
        public int ServiceNetwork { get; }
        public string Path { get; }
        public string Language { get; }
        public string CountryCode { get; }
        public int UserCenter { get; }
        public uint StartTick { get; }
        public int IsICafe { get; }
        public string CompanyCode { get; }
        public override string ToString()
        {
            return
                $"[Port: {Port}][CliGateHost: {CliGateHost}][CliGatePort: {CliGatePort}][ActionUserId: {ActionUserId}][ServiceNetwork: {ServiceNetwork}][Language: {Language}][CountryCode: {CountryCode}][UserCenter: {UserCenter}][Path: {Path}][StartTick: {StartTick}][IsICafe: {IsICafe}][CompanyCode: {CompanyCode}]";
        }

        /// <summary>
        /// Every value is wrapped in quotes as given. For example, Port 5000 produces a string that
        /// begins /Port:"5000"; there are two spaces before /CompanyCode and one space at the end.
        /// </summary>
        public string ToArguments()
        {
            return
                $"/Port:\"{Port}\" /CliGateHost:\"{CliGateHost}\" /CliGatePort:\"{CliGatePort}\" /AcctGUID:\"{ActionUserId}\" /NetworkType:\"{ServiceNetwork}\" /PurpleLang:\"{Language}\" /CountryCode:\"{CountryCode}\" /UserCenter:\"{UserCenter}\" /StartTick:\"{StartTick}\" /IsICafe:\"{IsICafe}\"  /CompanyCode:\"{CompanyCode}\" ";
        }
    }
}
