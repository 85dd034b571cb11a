namespace Formula.Core.Types
{
    /// <summary>
    /// MediaType of MSFT_PhysicalDisk; Unknown is for values the logs do not tell apart.
    /// </summary>
    public enum PhysicalDiskMediaType
    {
        Unknown = -1,
        Unspecified = 0,
        Hdd = 3,
        Ssd = 4,
        Scm = 5,
    }
}
