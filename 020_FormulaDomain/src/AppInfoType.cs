namespace Formula.Domain
{
    /// <summary>
    /// Kind of a game's app id (the keys of a config's app id map).
    /// </summary>
    public enum AppInfoType
    {
    }
}
