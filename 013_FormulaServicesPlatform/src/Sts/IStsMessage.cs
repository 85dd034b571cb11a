namespace Formula.Services.Platform.Sts
{
    /// <summary>
    /// One message read from or sent to the STS socket.
    /// </summary>
    public interface IStsMessage
    {
        string Headers { get; }

        string Body { get; }
    }
}
