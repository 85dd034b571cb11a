namespace ZalvoMex.Models
{
    public enum AlarmPosition
    {
    }
}
