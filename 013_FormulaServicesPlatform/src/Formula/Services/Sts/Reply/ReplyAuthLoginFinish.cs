/*
 * Reads the XML reply that ends a login into typed properties. Load parses the text, then the
 * constructor walks the root's direct children once and fills the property whose case matches each
 * element name. Unknown elements are ignored, and absent ones leave their property at null or
 * zero, so callers must null-check the lists and nested objects. Every property except Session is
 * get-only and is set only in the constructor.
 */
using Formula.Services.Sts.Data;
using System;
using System.Collections.Generic;
using System.Xml;
using Formula.Services.Platform.Data.SecondaryAuth;

namespace Formula.Services.Sts.Reply
{
    public class ReplyAuthLoginFinish : StsMessageBody
    {
        public string LoginName { get; }
        public string Session { get; set; }
        public int UserCenter { get; }
        public List<int> Roles { get; }
        public string PresenceId { get; }
        public string LocationId { get; }
        public string UserName { get; }
        public SecondaryAuthType AuthType { get; }  
        public string Status { get; }
        public List<String> Aliases { get; }
        public ExternalAccount ExternalAccount { get; }
        public string AccessMask { get; }
        public List<String> PcCafe { get; }
        public List<License> Licenses { get; }
        public string GameAccountId { get; }

        protected ReplyAuthLoginFinish(XmlDocument document)
        {
            if (document == null)
            {
                throw new ArgumentNullException("document");
            }

            // Elements are handled in document order, so a repeated element overwrites the earlier
            // value; for list elements it replaces the whole list.
            foreach (XmlNode node in document.DocumentElement.ChildNodes)
            {
                switch (node.Name)
                {
                    case "Session":
                        Session = node.InnerText;
                        break;
                    case "UserCenter":
                        // int.Parse throws FormatException on non-numeric text, which aborts the
                        // whole construction.
                        UserCenter = int.Parse(node.InnerText);
                        break;
                    case "Roles":
                        Roles = new List<Int32>();
                        // Each child's inner text becomes one role, whatever the child's name:
                        // <Roles><R>1</R><R>4</R></Roles> gives [1, 4], and an empty Roles element
                        // gives an empty list.
                        foreach (XmlNode childNode in node.ChildNodes)
                        {
                            Roles.Add(int.Parse(childNode.InnerText));
                        }
                        break;
                    case "PresenceId":
                        PresenceId = node.InnerText;
                        break;
                    case "LocationId":
                        LocationId = node.InnerText;
                        break;
                    case "UserName":
                        UserName = node.InnerText;
                        break;
                    case "AuthType":
                        var value = 0;
                        // Unlike UserCenter, bad text here is tolerated: continue moves on to the
                        // next child node, and AuthType keeps its default.
                        if (!int.TryParse(node.InnerText, out value)) continue;
                        AuthType = (SecondaryAuthType)value;
                        break;
                    case "Status":
                        Status = node.InnerText;
                        break;
                    case "Aliases":
                        Aliases = new List<string>();
                        foreach (XmlNode childNode in node.ChildNodes)
                        {
                            Aliases.Add(childNode.InnerText);
                        }
                        break;
                    case "ExternalAccount":
                        // ExternalAccount, and each License below, builds itself from its own XML
                        // node.
                        ExternalAccount = new ExternalAccount(node);
                        break;
                    case "AccessMask":
                        AccessMask = node.InnerText;
                        break;
                    case "PcCafe":
                        PcCafe = new List<string>();
                        foreach (XmlNode childNode in node.ChildNodes)
                        {
                            PcCafe.Add(childNode.InnerText);
                        }
                        break;
                    case "Licenses":
                        Licenses = new List<License>();
                        foreach (XmlNode innerNode in node.ChildNodes)
                        {
                            Licenses.Add(new License(innerNode));
                        }
                        break;
                    // The UserId element fills GameAccountId; there is no separate UserId
                    // property.
                    case "UserId":
                        GameAccountId = node.InnerText;
                        break;
                    case "LoginName":
                        LoginName = node.InnerText;
                        break;
                }
            }
        }

        /// <summary>
        /// A null originBody throws ArgumentNullException from StringReader, and malformed XML
        /// throws from XmlDocument.Load.
        /// </summary>
        public static ReplyAuthLoginFinish Load(string originBody)
        {
            using (var reader = XmlReader.Create(new System.IO.StringReader(originBody)))
            {
                var xmlDocument = new XmlDocument();
                xmlDocument.Load(reader);
                return new ReplyAuthLoginFinish(xmlDocument);
            }
        }
    }
}
