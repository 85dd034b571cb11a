namespace Formula.Services.Platform.Common
{
    /// <summary>
    /// Marks a result of a platform call.
    /// </summary>
    public interface INPResult
    {
    }
}
