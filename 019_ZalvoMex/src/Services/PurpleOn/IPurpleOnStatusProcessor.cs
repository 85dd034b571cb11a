/*
 * Builds a status handler chain once, then sends values into it.
 */
namespace ZalvoMex.Services.PurpleOn
{
    public interface IPurpleOnStatusProcessor
    {
        void Build();

        void Invoke<T>(T type);
    }
}
