/*
 * Reads the notification that a user was logged out. Load parses the XML, the constructor takes
 * UserId, GameAccountId and the numeric Reason from the root's children, and disposal resets them.
 */
using Formula.Services.Sts.Data;
using System;
using System.Xml;

namespace Formula.Services.Sts.Reply
{
    public class ReplyPresenceUserLogout : ReplyCommon
    {
        public string UserId { get; private set; }
        public string GameAccountId { get; private set; }
        public KickReason KickReason { get; private set; }

        protected ReplyPresenceUserLogout(XmlDocument document)
        {
            if (document == null)
            {
                throw new ArgumentNullException(nameof(document));
            }

            foreach (XmlNode node in document.DocumentElement.ChildNodes)
            {
                switch (node.Name)
                {
                    case "UserId":
                        UserId = node.InnerText;
                        break;
                    case "GameAccountId":
                        GameAccountId = node.InnerText;
                        break;
                    // int.TryParse writes 0 to its output on failure, so a non-numeric Reason
                    // yields (KickReason)0 rather than -1. Any number is cast, even one that
                    // matches no enum member.
                    case "Reason":
                        int kickReason = -1;
                        int.TryParse(node.InnerText, out kickReason);
                        KickReason = (KickReason)kickReason;
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// new hides ReplyCommon.Load, whose result has none of these fields.
        /// </summary>
        public static new ReplyPresenceUserLogout Load(string originBody)
        {
            using (var reader = XmlReader.Create(new System.IO.StringReader(originBody)))
            {
                var xmlDocument = new XmlDocument();
                xmlDocument.Load(reader);
                return new ReplyPresenceUserLogout(xmlDocument);
            }
        }

        /// <summary>
        /// Resets to empty strings and KickReason.None rather than to null.
        /// </summary>
        protected override void ExplicitDispose()
        {
            UserId = string.Empty;
            GameAccountId = string.Empty;
            KickReason = KickReason.None;
        }
    }
}
