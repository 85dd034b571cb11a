namespace ZalvoMex.Models
{
    public enum GamePlayMode
    {
    }
}
