/*
 * One link of a status handler chain: Add appends a handler, and Handle passes a value on.
 */
namespace ZalvoMex.Services.PurpleOn
{
    public interface IPurpleOnStatusHandler
    {
        void Add(IPurpleOnStatusHandler handler);

        void Handle<T>(T type);
    }
}
