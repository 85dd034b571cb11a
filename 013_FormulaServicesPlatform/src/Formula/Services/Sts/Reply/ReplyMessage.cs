/*
 * Pairs a deserialized reply body with its STS status code; Parse<T> runs the XML text through
 * XmlSerializer for type T.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace Formula.Services.Sts.Reply
{
    public class ReplyMessage : StsMessageBody
    {
        public ReplyMessage(object body, StsStatusCode code)
        {
            Body = body;
            Status = code;
        }

        public object Body { get; }
        public StsStatusCode Status { get; }

        /// <summary>
        /// The result is the non-generic ReplyMessage, so Body is typed object and holds a T. XML
        /// that does not fit T makes Deserialize throw InvalidOperationException.
        /// </summary>
        public static ReplyMessage Parse<T>(string xmlBody, StsStatusCode code)
        {
            if (xmlBody == null)
            {
                throw new ArgumentNullException("xmlBody");
            }

            var serializer = new XmlSerializer(typeof(T));
            var ns = new XmlSerializerNamespaces();

            ns.Add("", "");

            using (var stream = new MemoryStream())
            {
                using (var sw = new StreamWriter(stream))
                {
                    sw.Write(xmlBody);
                    // Flush moves the written text into the stream, and resetting the position
                    // lets the reader start at the first byte.
                    sw.Flush();
                    stream.Position = 0;

                    using (var reader = XmlReader.Create(stream))
                    {
                        return new ReplyMessage(serializer.Deserialize(reader), code);
                    }
                }
            }
        }
    }
}
