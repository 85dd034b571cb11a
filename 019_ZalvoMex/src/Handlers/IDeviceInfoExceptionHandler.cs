namespace ZalvoMex.Handlers
{
    public interface IDeviceInfoExceptionHandler
    {
    }
}
