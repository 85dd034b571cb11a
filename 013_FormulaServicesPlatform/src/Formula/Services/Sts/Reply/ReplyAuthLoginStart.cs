/*
 * Holds the KeyData text from the reply to a login start. Load parses the body, the constructor
 * copies the root's KeyData child, and disposal clears it.
 */
using System;
using System.Xml;

namespace Formula.Services.Sts.Reply
{
    public class ReplyAuthLoginStart : StsMessageBody
    {
        public string KeyData { get; private set; }

        protected ReplyAuthLoginStart(XmlDocument document)
        {
            if (document == null)
            {
                throw new ArgumentNullException("document");
            }

            // Only the root's direct children are checked; a missing KeyData leaves the property
            // null, and a repeated one keeps the last value.
            foreach (XmlNode node in document.DocumentElement.ChildNodes)
            {
                if (node.Name == "KeyData")
                {
                    KeyData = node.InnerText;
                }
            }
        }

        public static ReplyAuthLoginStart Load(string originBody)
        {
            using (var reader = XmlReader.Create(new System.IO.StringReader(originBody)))
            {
                var xmlDocument = new XmlDocument();
                xmlDocument.Load(reader);
                return new ReplyAuthLoginStart(xmlDocument);
            }
        }

        protected override void ExplicitDispose()
        {
            KeyData = null;
        }
    }
}
