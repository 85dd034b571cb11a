namespace Formula.Data.GameServices
{
    /// <summary>
    /// The kind of a game job error; the launcher's GameLogger names it, nothing in the source
    /// gives its values.
    /// </summary>
    public enum ErrorType
    {
    }
}
