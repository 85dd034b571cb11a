/*
 * Parses a token-login start reply, keeping the text of the ServerRand, ServerPublicKey and
 * ServerSignature child elements as strings. Load turns the raw body into an XmlDocument, the
 * protected constructor copies the matching children, and disposal sets all three back to null.
 */
using System;
using System.IO;
using System.Xml;
using Formula.Services.Platform.Common;
namespace Formula.Services.Platform.Sts.Reply
{
    public class ReplyAuthLoginTokenStart : StsMessageBody
    {
        protected ReplyAuthLoginTokenStart(XmlDocument document)
        {
            if (document == null)
            {
                throw new ArgumentNullException("document");
            }
            // Each direct child of the root is matched by name against the three fields; other
            // names are ignored, a repeated name keeps its last value, and an absent one leaves
            // its property null.
            foreach (XmlNode child in document.DocumentElement.ChildNodes)
            {
                if (child.Name == "ServerRand")
                {
                    ServerRand = child.InnerText;
                }
                else if (child.Name == "ServerPublicKey")
                {
                    ServerPublicKey = child.InnerText;
                }
                else if (child.Name == "ServerSignature")
                {
                    ServerSignature = child.InnerText;
                }
            }
        }
        public string ServerRand { get; private set; }
        public string ServerPublicKey { get; private set; }
        public string ServerSignature { get; private set; }
        public static ReplyAuthLoginTokenStart Load(string originBody)
        {
            using (StringReader stringReader = new StringReader(originBody))
            using (XmlReader xmlReader = XmlReader.Create(stringReader))
            {
                XmlDocument document = new XmlDocument();
                document.Load(xmlReader);
                return new ReplyAuthLoginTokenStart(document);
            }
        }
        protected override void ExplicitDispose()
        {
            ServerPublicKey = null;
            ServerRand = null;
            ServerSignature = null;
        }
    } // ReplyAuthLoginTokenStart
}
