/*
 * Error reply for a finished login that adds an optional Ban record to the common error fields.
 * The base constructor first fills code and text from the root, which must be named Error or the
 * base Fill throws; this constructor then scans the root's direct children for a Ban element.
 */
using System;
using System.IO;
using System.Xml;
using Formula.Services.Platform.Data;
using Formula.Services.Platform.Common;
namespace Formula.Services.Platform.Sts.Reply
{
    public class ReplyAuthLoginFinishError : ReplyCommonError
    {
        protected ReplyAuthLoginFinishError(XmlDocument document)
            : base(document)
        {
            if (document == null)
            {
                throw new ArgumentNullException("document");
            } // document == null
            foreach (XmlNode child in document.DocumentElement.ChildNodes)
            {
                if (child.Name == "Ban")
                {
                    // Ban.Parse receives the Ban element node; Ban stays null when no such child
                    // exists.
                    Ban = Ban.Parse(child);
                }
            } // foreach
        } // ReplyAuthLoginFinishError
        public Ban Ban { get; set; }
        public static ReplyAuthLoginFinishError Load(string originBody)
        {
            using (StringReader stringReader = new StringReader(originBody))
            using (XmlReader xmlReader = XmlReader.Create(stringReader))
            {
                XmlDocument document = new XmlDocument();
                document.Load(xmlReader);
                return new ReplyAuthLoginFinishError(document);
            }
        } // Load
    } // ReplyAuthLoginFinishError
}
