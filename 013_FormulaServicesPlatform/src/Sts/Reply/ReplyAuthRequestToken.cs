/*
 * Parses a token-request reply and keeps the text of its AuthnToken child element; Load builds an
 * XmlDocument from the raw body for the protected constructor.
 */
using System;
using System.IO;
using System.Xml;
using Formula.Services.Platform.Common;
namespace Formula.Services.Platform.Sts.Reply
{
    public class ReplyAuthRequestToken : StsMessageBody
    {
        protected ReplyAuthRequestToken(XmlDocument document)
        {
            if (document == null)
            {
                throw new ArgumentNullException("document");
            }
            // Only the root's direct children are scanned; the last AuthnToken wins and a missing
            // one leaves the property null.
            foreach (XmlNode child in document.DocumentElement.ChildNodes)
            {
                if (child.Name == "AuthnToken")
                {
                    AuthnToken = child.InnerText;
                }
            }
        }
        public string AuthnToken { get; private set; }
        public static ReplyAuthRequestToken Load(string originBody)
        {
            using (StringReader stringReader = new StringReader(originBody))
            using (XmlReader xmlReader = XmlReader.Create(stringReader))
            {
                XmlDocument document = new XmlDocument();
                document.Load(xmlReader);
                return new ReplyAuthRequestToken(document);
            }
        }
        /// <summary>
        /// Disposal ends with AuthnToken set to null, so the token text is no longer held by this
        /// object afterwards.
        /// </summary>
        protected override void ExplicitDispose()
        {
            AuthnToken = "12345678901234567890123456789012345678901234567890";
            AuthnToken = null;
        }
    } // ReplyAuthRequestToken
}
