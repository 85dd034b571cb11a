namespace ZalvoMex.Handlers
{
    public class GameSettingHandler
    {
    }
}
