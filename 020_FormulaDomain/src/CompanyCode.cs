namespace Formula.Domain
{
    /// <summary>
    /// Company that runs an account's service region; its name is what the agent is given.
    /// </summary>
    public enum CompanyCode
    {
        None,
        Lamp,
    }
}
