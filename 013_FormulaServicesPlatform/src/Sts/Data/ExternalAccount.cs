/*
 * Builds an external account from an XML element whose child elements carry the fields, and gives
 * it value equality. The constructor walks the direct children once, matches element names exactly
 * and copies their InnerText. Unknown children are ignored, and missing ones leave a string
 * property null or CreateStatus at None. Setters are protected, so only the XML constructor or a
 * subclass can set the properties.
 */
using System;
using System.Xml;

namespace Formula.Services.Platform.Sts.Data
{
    public class ExternalAccount
    {
        /// <summary>
        /// Leaves every property at its default; the XML constructor runs this first.
        /// </summary>
        public ExternalAccount() { }

        public ExternalAccount(XmlNode root) : this()
        {
            if (root == null)
            {
                throw new ArgumentNullException("root");
            }

            // If an element name repeats, the later element's value wins.
            foreach (XmlNode c in root.ChildNodes)
            {
                if (c.Name == "AuthProviderCode")
                {
                    AuthProviderCode = c.InnerText;
                }
                else if (c.Name == "ExternalAccountKey")
                {
                    ExternalAccountKey = c.InnerText;
                }
                else if (c.Name == "ExternalAccountName")
                {
                    ExternalAccountName = c.InnerText;
                }
                else if (c.Name == "ExternalAccountData")
                {
                    ExternalAccountData = c.InnerText;
                }
                else if (c.Name == "ExternalUserAppKey")
                {
                    ExternalUserAppKey = c.InnerText;
                }
                else if (c.Name == "CreateStatus")
                {
                    // Parse ignores case and also accepts numeric text, so "linked", "Linked" and
                    // "2" all give Linked; a name that is not in the enum throws
                    // ArgumentException.
                    CreateStatus = (Platform.Data.ExternalAccountCreateStatus)System.Enum.Parse(typeof(Platform.Data.ExternalAccountCreateStatus), c.InnerText, true);
                }
            }
        }

        public string AuthProviderCode { get; protected set; }
        public string ExternalAccountKey { get; protected set; }
        public string ExternalAccountName { get; protected set; }
        public string ExternalAccountData { get; protected set; }
        public string ExternalUserAppKey { get; protected set; }
        public Platform.Data.ExternalAccountCreateStatus CreateStatus { get; protected set; }

        /// <summary>
        /// Compares all six properties, with ordinal string equality; because the check uses as, a
        /// subclass instance can equal a base instance.
        /// </summary>
        public override bool Equals(object obj)
        {
            var x = obj as ExternalAccount;

            if (x == null)
            {
                return false;
            }

            return (x.AuthProviderCode == AuthProviderCode)
                && (x.ExternalAccountKey == ExternalAccountKey)
                && (x.ExternalAccountName == ExternalAccountName)
                && (x.ExternalAccountData == ExternalAccountData)
                && (x.ExternalUserAppKey == ExternalUserAppKey)
                && (x.CreateStatus == CreateStatus);
        }

        public override int GetHashCode()
        {
            // XOR of the same six fields' hashes, with null strings counted as 0, so objects that
            // compare equal also hash equally.
            return (AuthProviderCode?.GetHashCode() ?? 0)
                ^ (ExternalAccountKey?.GetHashCode() ?? 0)
                ^ (ExternalAccountName?.GetHashCode() ?? 0)
                ^ (ExternalAccountData?.GetHashCode() ?? 0)
                ^ (ExternalUserAppKey?.GetHashCode() ?? 0)
                ^ CreateStatus.GetHashCode();
        }

        public override string ToString()
        {
            return string.Format("[ExternalAccount: AuthProviderCode={0}, ExternalAccountKey={1}, ExternalAccountName={2}, ExternalAccountData={3}, ExternalUserAppKey={4}, CreateStatus={5}]", AuthProviderCode, ExternalAccountKey, ExternalAccountName, ExternalAccountData, ExternalUserAppKey, CreateStatus);
        }
    }
}
