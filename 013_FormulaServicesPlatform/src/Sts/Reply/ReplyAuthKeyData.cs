/*
 * Parses an XML reply body and keeps the text of its KeyData child element. Load turns the raw
 * string into an XmlDocument and hands it to the protected constructor, and disposal clears the
 * stored text.
 */
using System;
using System.IO;
using System.Xml;
using Formula.Security;
using Formula.Services.Platform.Common;
namespace Formula.Services.Platform.Sts.Reply
{
    public class ReplyAuthKeyData : StsMessageBody
    {
        protected ReplyAuthKeyData(XmlDocument document)
        {
            if (document == null)
            {
                throw new ArgumentNullException("document");
            }
            // Only direct children of the root are scanned; a repeated KeyData keeps the last
            // value and a missing one leaves KeyData null.
            foreach (XmlNode child in document.DocumentElement.ChildNodes)
            {
                if (child.Name == "KeyData")
                {
                    KeyData = child.InnerText;
                }
            }
        }
        public string KeyData { get; private set; }
        public static ReplyAuthKeyData Load(string originBody)
        {
            using (StringReader stringReader = new StringReader(originBody))
            using (XmlReader xmlReader = XmlReader.Create(stringReader))
            {
                XmlDocument document = new XmlDocument();
                document.Load(xmlReader);
                return new ReplyAuthKeyData(document);
            }
        }
        protected override void ExplicitDispose()
        {
            KeyData = null;
        }
    } // ReplyAuthKeyData
}
