namespace Formula.Infrastructure.MapLogging.Models
{
    /// <summary>
    /// Map error result
    /// </summary>
    public class MapErrorResult
    {
        /// <summary>
        /// Gets or sets the error code
        /// </summary>
        public int Code { get; set; }

        /// <summary>
        /// Gets or sets the error message
        /// </summary>
        public string Message { get; set; }

        /// <inheritdoc />
        public override string ToString()
        {
            // Uses a Windows "\r\n" line break between the code and the message.
            return $"Code: {Code}\r\nMessage: {Message}";
        }
    }
}
