namespace Formula.Services.Platform.Sts.Reply
{
    /// <summary>
    /// Reply message with the pre-defined body.
    /// </summary>
    /// <typeparam name="T">Body object type.</typeparam>
    public class ReplyMessage<T> : ReplyMessage
    {
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="ReplyMessage" /> class.
        /// </summary>
        /// <param name="body">Body of the message to return.</param>
        /// <param name="code">Reply code value.</param>
        public ReplyMessage(T body, StsStatusCode code)
            : base(body, code)
        {
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets the body object of this typed message instance.
        /// </summary>
        /// <value>Typed body message.</value>
        public new T Body
        {
            get
            {
                // The cast throws InvalidCastException if the base body holds another type; a null
                // body yields default(T) for reference types but throws for value types.
                return (T)base.Body;
            }
        }
        #endregion
    }
}
