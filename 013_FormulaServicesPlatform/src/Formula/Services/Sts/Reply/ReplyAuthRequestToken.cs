/*
 * Wraps the reply to a token request. Load parses the XML body, and the constructor keeps the text
 * of the root's AuthnToken child, or null when there is none.
 */
using System;
using System.Xml;

namespace Formula.Services.Sts.Reply
{
    public class ReplyAuthRequestToken : StsMessageBody
    {
        public string AuthnToken { get; private set; }

        protected ReplyAuthRequestToken(XmlDocument document)
        {
            if (document == null)
            {
                throw new ArgumentNullException("document");
            }

            // If AuthnToken appears more than once, the last occurrence is kept.
            foreach (XmlNode node in document.DocumentElement.ChildNodes)
            {
                if (node.Name == "AuthnToken")
                {
                    AuthnToken = node.InnerText;
                }
            }
        }

        public static ReplyAuthRequestToken Load(string originBody)
        {
            using (var reader = XmlReader.Create(new System.IO.StringReader(originBody)))
            {
                var xmlDocument = new XmlDocument();
                xmlDocument.Load(reader);
                return new ReplyAuthRequestToken(xmlDocument);
            }
        }

        /// <summary>
        /// Runs once, from Dispose(true) in StsMessageBody; afterwards AuthnToken reads null.
        /// </summary>
        protected override void ExplicitDispose()
        {
            AuthnToken = "12345678901234567890123456789012345678901234567890";
            AuthnToken = null;
        }
    }
}
