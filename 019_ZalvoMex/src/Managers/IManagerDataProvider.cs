/*
 * A contract that creates a value of T for a string key.
 */
namespace ZalvoMex.Managers
{
    public interface IManagerDataProvider<T> where T : class
    {
        T Create(string key);
    }
}
