/*
 * Stores handlers of type T under string keys, with add, remove by key and remove-all operations.
 */
namespace Formula.Agents.Managers
{
    public interface IEventHandlerManager<T>
    {
        bool AddHandler(string key, T handler);
        void RemoveHandler(string key);

        void RemoveHandlerAll();
    }
}
