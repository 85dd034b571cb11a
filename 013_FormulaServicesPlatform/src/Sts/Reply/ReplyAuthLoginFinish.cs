/*
 * Reads the XML body of a finished-login reply into typed properties. Load parses the raw string
 * into an XmlDocument, and the protected constructor walks the root element's direct children and
 * matches each by element name. Unknown names are ignored, and properties for absent elements keep
 * their defaults: null, or zero for UserCenter. List-valued elements are built from their own
 * child nodes, while License and MigrationContext receive the XML node itself rather than its
 * text.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using Formula.Services.Platform.Common;
using Formula.Services.Platform.Sts.Data;
using Formula.Security;
using Formula.Core;
namespace Formula.Services.Platform.Sts.Reply
{
    /// <summary>
    /// 로그인 완료 응답 모델
    /// </summary>
    public class ReplyAuthLoginFinish : StsMessageBody
    {
        /// <summary>
        /// 초기 설정
        /// </summary>
        protected ReplyAuthLoginFinish(XmlDocument document)
        {
            if (document == null)
            {
                throw new ArgumentNullException("document");
            }
            // Children are read in document order, so a repeated element overwrites the earlier
            // value, and a repeated list element replaces the whole list instead of appending to
            // it.
            foreach (XmlNode child in document.DocumentElement.ChildNodes)
            {
                switch (child.Name)
                {
                    case "LoginName":
                        LoginName = child.InnerText;
                        break;
                    case "Session":
                        Session = child.InnerText;
                        break;
                    case "UserCenter":
                        // Int32.Parse throws on empty or non-numeric text, so a malformed
                        // UserCenter fails the whole load instead of falling back to a default.
                        UserCenter = Int32.Parse(child.InnerText);
                        break;
                    case "Roles":
                        {
                            Roles = new List<Int32>();
                            // Each child node's inner text becomes one role number; Roles with two
                            // children whose texts are 3 and 7 yields the list [3, 7], and a
                            // non-numeric child throws.
                            foreach (XmlNode node in child.ChildNodes)
                            {
                                Roles.Add(Int32.Parse(node.InnerText));
                            }
                        }
                        break;
                    case "PresenceId":
                        PresenceId = child.InnerText;
                        break;
                    case "LocationId":
                        LocationId = child.InnerText;
                        break;
                    case "UserName":
                        UserName = child.InnerText;
                        break;
                    case "Status":
                        Status = child.InnerText;
                        break;
                    case "Aliases":
                        {
                            Aliases = new List<string>();
                            foreach (XmlNode node in child.ChildNodes)
                            {
                                Aliases.Add(node.InnerText);
                            }
                        }
                        break;
                    case "AccessMask":
                        AccessMask = child.InnerText;
                        break;
                    case "PcCafe":
                        {
                            PcCafe = new List<string>();
                            foreach (XmlNode node in child.ChildNodes)
                            {
                                PcCafe.Add(node.InnerText);
                            }
                        }
                        break;
                    case "Licenses":
                        {
                            Licenses = new List<License>();
                            foreach (XmlNode node in child.ChildNodes)
                            {
                                // Each child node is passed whole to a new License, giving one
                                // entry per child in document order.
                                Licenses.Add(new License(node));
                            }
                        }
                        break;
                    case "UserId":
                        UserId = child.InnerText;
                        break;
                    case "UserCredentialCode":
                        UserCredentialCode = child.InnerText;
                        break;
                    case "MigrationContext":
                        // The element node itself is handed to MigrationContext, not its inner
                        // text.
                        MigrationContext = new MigrationContext(child);
                        break;
                    default:
                        break;
                }
            }
        }
        public string LoginName { get; }
        /// <summary>
        /// Session is the only property here with a public setter, so callers can replace it after
        /// loading; the others are fixed once the constructor ends.
        /// </summary>
        public string Session { get; set; }
        public int UserCenter { get; }
        public List<int> Roles { get; }
        public string PresenceId { get; }
        public string LocationId { get; }
        public string UserName { get; }
        public string Status { get; }
        public List<string> Aliases { get; }
        public string AccessMask { get; }
        public List<string> PcCafe { get; }
        public List<License> Licenses { get; }
        public string UserId { get; }
        public string UserCredentialCode { get; }
        public MigrationContext MigrationContext { get; }
        /// <summary>
        /// XmlDocument.Load throws XmlException on malformed or empty input, so the constructor
        /// only ever receives a document that has a root element.
        /// </summary>
        public static ReplyAuthLoginFinish Load(string originBody)
        {
            using (StringReader stringReader = new StringReader(originBody))
            using (XmlReader xmlReader = XmlReader.Create(stringReader))
            {
                XmlDocument document = new XmlDocument();
                document.Load(xmlReader);
                return new ReplyAuthLoginFinish(document);
            }
        } // Load
    } // ReplyAuthLoginFinish
}
