namespace Formula.Data.Modules
{
    /// <summary>
    /// One entry of the "bans" list in BanConfig.json.
    /// </summary>
    public class BanConfig
    {
    }
}
