namespace Formula.Services.Platform.Data
{
    /// <summary>
    /// Answer of a gateway call whose body carries nothing the caller reads.
    /// </summary>
    public class UnitResult
    {
    }
}
