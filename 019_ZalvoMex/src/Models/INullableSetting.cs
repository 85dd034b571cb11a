namespace ZalvoMex.Models
{
    public interface INullableSetting
    {
    }
}
