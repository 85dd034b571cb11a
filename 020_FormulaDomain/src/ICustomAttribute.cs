namespace Formula.Domain
{
    /// <summary>
    /// Covariant in T, so a string-valued attribute also reads as ICustomAttribute&lt;object&gt;.
    /// </summary>
    public interface ICustomAttribute<out T>
    {
        T Value { get; }
    }
}
