namespace Formula.Services.Platform.Sts.Reply
{
    using System;
    using System.IO;
    using System.Xml;
    using System.Xml.Serialization;

    /// <summary>
    /// Reply message.
    /// </summary>
    public class ReplyMessage : StsMessageBody
    {
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="ReplyMessage" /> class.
        /// </summary>
        /// <param name="body">Body of the message to return.</param>
        /// <param name="code">Reply code value.</param>
        public ReplyMessage(object body, StsStatusCode code)
        {
            this.Body = body;
            this.Status = code;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets the body object of the message that is the received response. Type of the object is defined according to the context.
        /// </summary>
        /// <value>Instance of the object.</value>
        public object Body { get; private set; }

        /// <summary>
        /// Gets received response status code.
        /// </summary>
        /// <value>Received status code.</value>
        public StsStatusCode Status { get; private set; }
        #endregion

        #region Methods
        /// <summary>
        /// Parses the message body and returns the object instance.
        /// </summary>
        /// <typeparam name="T">Type of the message or REST response body to parse to.</typeparam>
        /// <param name="xmlBody">Inner XML body representation.</param>
        /// <param name="code">Result status code.</param>
        /// <returns>Returns deserialized result message.</returns>
        public static ReplyMessage Parse<T>(string xmlBody, StsStatusCode code)
        {
            // Only null is rejected here; an empty or malformed string fails later, inside the XML
            // reader or the serializer, rather than at this check.
            if (xmlBody == null)
            {
                throw new ArgumentNullException("xmlBody");
            }

            // A new serializer is built on every call, so the body type T is fixed per call and
            // the caller's choice of T decides what Body holds.
            XmlSerializer xs = new XmlSerializer(typeof(T));
            XmlSerializerNamespaces xsn = new XmlSerializerNamespaces();
            // Mapping the empty prefix to the empty namespace is the usual way to suppress default
            // namespace declarations, but this instance is never handed to Deserialize.
            xsn.Add(string.Empty, string.Empty);

            using (MemoryStream stream = new MemoryStream())
            {
                using (StreamWriter wr = new StreamWriter(stream))
                {
                    wr.Write(xmlBody);
                    // Flush must come before rewinding, otherwise the writer may still hold
                    // buffered characters and the reader would see a truncated document.
                    wr.Flush();
                    // The stream is rewound so the reader starts from the first written byte, not
                    // from the end where the writer left it.
                    stream.Position = 0;
                    using (XmlReader reader = XmlReader.Create(stream))
                    {
                        return new ReplyMessage(xs.Deserialize(reader), code);
                    }
                }
            }
        }
        #endregion
    }
}
