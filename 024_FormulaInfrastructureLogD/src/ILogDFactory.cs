/*
 * Hands out logging services; each one is IDisposable, so whoever takes it should dispose it.
 */
namespace Formula.Infrastructure.LogD
{
    public interface ILogDFactory
    {
        ILogDService Create();
    }
}
