namespace Formula.Domain
{
    /// <summary>
    /// Region a game build is made for; a member's AppInfoType attribute picks its app id.
    /// </summary>
    public enum GameRegion
    {
    }
}
