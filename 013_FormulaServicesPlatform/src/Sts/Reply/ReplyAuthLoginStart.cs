/*
 * Parses a login-start reply body and keeps the text of its KeyData child element. Load parses the
 * raw string into an XmlDocument for the protected constructor, and disposal drops the stored
 * text.
 */
using System;
using System.IO;
using System.Xml;
using Formula.Services.Platform.Common;
namespace Formula.Services.Platform.Sts.Reply
{
    public class ReplyAuthLoginStart : StsMessageBody
    {
        protected ReplyAuthLoginStart(XmlDocument document)
        {
            if (document == null)
            {
                throw new ArgumentNullException("document");
            }
            // Only the root's direct children are checked; a repeated KeyData keeps the last value
            // and a missing one leaves KeyData null.
            foreach (XmlNode child in document.DocumentElement.ChildNodes)
            {
                if (child.Name == "KeyData")
                {
                    KeyData = child.InnerText;
                }
            }
        }
        public string KeyData { get; private set; }
        public static ReplyAuthLoginStart Load(string originBody)
        {
            using (StringReader stringReader = new StringReader(originBody))
            using (XmlReader xmlReader = XmlReader.Create(stringReader))
            {
                XmlDocument document = new XmlDocument();
                document.Load(xmlReader);
                return new ReplyAuthLoginStart(document);
            }
        }
        /// <summary>
        /// Reached only through the base Dispose, which keeps it from running twice.
        /// </summary>
        protected override void ExplicitDispose()
        {
            KeyData = null;
        }
    } // ReplyAuthLoginStart
}
