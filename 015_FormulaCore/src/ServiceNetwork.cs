namespace Formula.Core
{
    /// <summary>
    /// The service network (server environment) the launcher and its logs run against.
    /// </summary>
    public enum ServiceNetwork
    {
        Live,
        PreLive,
        RC,
        RC100,
        RC101,
        Sandbox,
        Sandbox1,
        OP,
        OP1,
        Public,
    }
}
