/*
 * Captures the three server values of the token login start reply as raw element text, with no
 * decoding; disposal sets all three to null.
 */
using System;
using System.Xml;

namespace Formula.Services.Sts.Reply
{
    public class ReplyAuthLoginTokenStart : StsMessageBody
    {
        public string ServerRand { get; private set; }
        public string ServerPublicKey { get; private set; }
        public string ServerSignature { get; private set; }

        protected ReplyAuthLoginTokenStart(XmlDocument document)
        {
            if (document == null)
            {
                throw new ArgumentNullException("document");
            }

            // Each direct child of the root is matched by name, and other elements are skipped.
            // Any of the three values that is absent stays null, so callers must check each one
            // before use.
            foreach (XmlNode node in document.DocumentElement.ChildNodes)
            {
                if (node.Name == "ServerRand")
                {
                    ServerRand = node.InnerText;
                }
                else if (node.Name == "ServerPublicKey")
                {
                    ServerPublicKey = node.InnerText;
                }
                else if (node.Name == "ServerSignature")
                {
                    ServerSignature = node.InnerText;
                }
            }
        }

        /// <summary>
        /// XmlDocument.Load throws on malformed text before construction.
        /// </summary>
        public static ReplyAuthLoginTokenStart Load(string originBody)
        {
            using (var reader = XmlReader.Create(new System.IO.StringReader(originBody)))
            {
                var xmlDocument = new XmlDocument();
                xmlDocument.Load(reader);
                return new ReplyAuthLoginTokenStart(xmlDocument);
            }
        }

        protected override void ExplicitDispose()
        {
            ServerPublicKey = null;
            ServerRand = null;
            ServerSignature = null;
        }
    }
}
