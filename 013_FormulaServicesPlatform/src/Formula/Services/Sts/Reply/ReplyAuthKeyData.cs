/*
 * Turns an STS reply body into an object holding the text of the root's KeyData child, and clears
 * that text when the object is disposed.
 */
using System;
using System.Xml;

namespace Formula.Services.Sts.Reply
{
    public class ReplyAuthKeyData : StsMessageBody
    {
        public string KeyData { get; private set; }

        protected ReplyAuthKeyData(XmlDocument document)
        {
            if (document == null)
            {
                throw new ArgumentNullException("document");
            }

            // Only direct children of the root are checked; a missing KeyData leaves the property
            // null, and a repeated one keeps the last value.
            foreach (XmlNode node in document.DocumentElement.ChildNodes)
            {
                if (node.Name == "KeyData")
                {
                    KeyData = node.InnerText;
                }
            }
        }

        /// <summary>
        /// XmlDocument.Load throws XmlException on malformed text before any object is built.
        /// </summary>
        public static ReplyAuthKeyData Load(string originBody)
        {
            using (var reader = XmlReader.Create(new System.IO.StringReader(originBody)))
            {
                var xmlDocument = new XmlDocument();
                xmlDocument.Load(reader);
                return new ReplyAuthKeyData(xmlDocument);
            }
        }

        protected override void ExplicitDispose()
        {
            KeyData = null;
        }
    }
}
