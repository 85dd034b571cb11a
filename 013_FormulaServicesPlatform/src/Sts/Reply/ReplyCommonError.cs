/*
 * Parses an XML error reply whose root must be an Error element. The inherited Fill reads code,
 * location and text from the root's attributes, and ToString formats the code and text.
 */
using System;
using System.IO;
using System.Xml;
namespace Formula.Services.Platform.Sts.Reply
{
    public class ReplyCommonError : StsErrorMessageBody
    {
        protected ReplyCommonError(XmlDocument document)
        {
            if (document == null)
            {
                throw new ArgumentNullException("document");
            }
            XmlElement errorElement = document.DocumentElement;
            // Fill throws ArgumentException when the root element is not named Error.
            Fill(errorElement);
        }
        public static ReplyCommonError Load(string originBody)
        {
            using (StringReader stringReader = new StringReader(originBody))
            using (XmlReader xmlReader = XmlReader.Create(stringReader))
            {
                XmlDocument document = new XmlDocument();
                document.Load(xmlReader);
                return new ReplyCommonError(document);
            }
        }
        public override string ToString()
        {
            // For code 12 and text Denied this yields "ErrorCode: 12, ErrorText: Denied".
            return String.Format("{0}: {1}, {2}: {3}", "ErrorCode", ErrorCode, "ErrorText", ErrorText);
        }
    }
}
