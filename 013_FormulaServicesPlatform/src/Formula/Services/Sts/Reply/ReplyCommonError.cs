/*
 * Parses an STS error reply by handing the root element to StsErrorMessageBody.Fill, which reads
 * the code, location and text attributes.
 */
using System;
using System.Xml;

namespace Formula.Services.Sts.Reply
{
    public class ReplyCommonError : StsErrorMessageBody
    {
        protected ReplyCommonError(XmlDocument document)
        {
            if (document == null)
            {
                throw new ArgumentNullException("document");
            }

            XmlElement element = document.DocumentElement;
            // Fill throws ArgumentException unless the root element is named Error, so any other
            // reply body fails here.
            Fill(element);
        }

        public static ReplyCommonError Load(string originBody)
        {
            using (var reader = XmlReader.Create(new System.IO.StringReader(originBody)))
            {
                var xmlDocument = new XmlDocument();
                xmlDocument.Load(reader);
                return new ReplyCommonError(xmlDocument);
            }
        }
    }
}
