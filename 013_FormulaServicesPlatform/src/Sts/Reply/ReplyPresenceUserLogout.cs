namespace Formula.Services.Platform.Sts.Reply
{
    using System;
    using System.IO;
    using System.Xml;
    using Formula.Services.Platform.Sts.Data;

    /// <summary>
    /// Reply presence user logout.
    /// </summary>
    public class ReplyPresenceUserLogout : ReplyCommon
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ReplyPresenceUserLogout"/> class.
        /// </summary>
        /// <param name="document">Body of the presence logout event.</param>
        protected ReplyPresenceUserLogout(XmlDocument document)
        {
            if (document == null)
            {
                throw new ArgumentNullException("document");
            }

            // Only direct children of the root element are read, and any unrecognised element is
            // ignored; a repeated element overwrites the earlier value.
            foreach (XmlNode node in document.DocumentElement.ChildNodes)
            {
                switch (node.Name)
                {
                    case "UserId":
                        this.UserId = node.InnerText;
                        break;
                    case "GameAccountId":
                        this.GameAccountId = node.InnerText;
                        break;
                    case "Reason":
                        // TryParse writes 0 on failure, so the -1 seed is never kept; a missing or
                        // non-numeric Reason yields KickReason value 0, while an absent Reason
                        // element leaves the default.
                        int value = -1;
                        int.TryParse(node.InnerText, out value);
                        // Any integer is accepted and cast without checking that it names a
                        // defined KickReason member.
                        this.KickReason = (KickReason)value;
                        break;
                }
            }
        }

        /// <summary>
        /// Gets user id which was kicked.
        /// </summary>
        public string UserId { get; private set; }

        /// <summary>
        /// Gets a gameaccountid of user which was kicked.
        /// </summary>
        public string GameAccountId { get; private set; }

        /// <summary>
        /// Gets the KickReason.
        /// </summary>
        public KickReason KickReason { get; private set; }

        /// <summary>
        /// Loads user logout string.
        /// </summary>
        /// <param name="originBody">Unparsed body of the presence reply.</param>
        /// <returns>Returns parsed presence logout event.</returns>
        public static ReplyPresenceUserLogout Load(string originBody)
        {
            // A null originBody makes StringReader throw before any XML is read; malformed XML
            // makes Load throw XmlException.
            using (XmlReader rs = XmlReader.Create(new StringReader(originBody)))
            {
                XmlDocument document = new XmlDocument();
                document.Load(rs);
                return new ReplyPresenceUserLogout(document);
            }
        }

        /// <summary>
        /// Explicity disposes resource.
        /// </summary>
        protected override void ExplicitDispose()
        {
            // Disposal resets the fields to empty values rather than null, so reads after disposal
            // return empty strings and KickReason.None.
            this.UserId = string.Empty;
            this.GameAccountId = string.Empty;
            this.KickReason = KickReason.None;
        }
    }
}
