/*
 * A contract for a step that initializes a given manager instance.
 */
namespace ZalvoMex.Managers
{
    public interface IManagerInitializer<T>
    {
        void Initialize(T manager);
    }
}
