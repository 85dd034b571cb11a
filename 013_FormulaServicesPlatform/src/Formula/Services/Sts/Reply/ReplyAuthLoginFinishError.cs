/*
 * Extends the common error reply with an optional ban. The base constructor fills the Error fields
 * from the root, then this constructor scans the root's children for a Ban element.
 */
using System;
using System.Xml;
using Formula.Services.Platform.Data;

namespace Formula.Services.Sts.Reply
{
    public class ReplyAuthLoginFinishError : ReplyCommonError
    {
        public Ban Ban { get; set; }

        /// <summary>
        /// base(document) runs first, so a null document is already rejected there. Ban stays null
        /// when no Ban child exists.
        /// </summary>
        protected ReplyAuthLoginFinishError(XmlDocument document) : base(document)
        {
            if (document == null)
            {
                throw new ArgumentNullException("document");
            }
            foreach (XmlNode node in document.DocumentElement.ChildNodes)
            {
                switch (node.Name)
                {
                    case "Ban":
                        Ban = Ban.Parse(node);
                        break;
                }
            }
        }

        /// <summary>
        /// new hides ReplyCommonError.Load, so this one returns the derived type.
        /// </summary>
        public static new ReplyAuthLoginFinishError Load(string originBody)
        {
            using (var reader = XmlReader.Create(new System.IO.StringReader(originBody)))
            {
                var xmlDocument = new XmlDocument();
                xmlDocument.Load(reader);
                return new ReplyAuthLoginFinishError(xmlDocument);
            }
        }
    }
}
