namespace Formula.Services.Platform.Common
{
    /// <summary>
    /// Body of a reply message.
    /// </summary>
    public interface IMessageBody
    {
    }
}
