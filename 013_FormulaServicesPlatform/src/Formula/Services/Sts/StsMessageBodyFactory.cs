/*
 * Produces the XML request bodies sent in STS messages, one method per command, by string
 * concatenation, with arguments inserted as given. Only ForAuthTokenKeyData does more than
 * formatting: it encrypts its payload under a fresh AES-256 key.
 */
using Formula.Services.Platform.Data.SecondaryAuth;
using Formula.Security;
using System;
using System.Security.Cryptography;
using System.Text;

namespace Formula.Services.Sts
{
    public static class StsMessageBodyFactory
    {
        /// <summary>
        /// Shared by ForAuthLoginFinish, ForIpAuthzSendIpAuthCode, ForIpAuthzAddIp and
        /// ForAuthLogoutMyClient, which send no fields.
        /// </summary>
        private const string EmptyRequest = "<Request></Request>\r\n";

        /// <summary>
        /// The root element is Connect rather than Request, and like the other bodies it ends with
        /// \r\n.
        /// </summary>
        public static string ForStsConnect(int connType, int processId, int productType, int appIndex, string address, int programId, int build)
        {
            return
                string.Empty + 
                "<Connect>\n" + 
                $"<ConnType>{connType}</ConnType>\n" + 
                $"<Process>{processId}</Process>\n" +
                $"<ProductType>{productType}</ProductType>\n" + 
                $"<AppIndex>{appIndex}</AppIndex>\n" + 
                "<Address>" + address + "</Address>\n" + 
                $"<Program>{programId}</Program>\n" + 
                $"<Build>{build}</Build>\n" + 
                "</Connect>\r\n";
        }

        public static string ForAuthLoginTokenStart(byte[] srpClientRandomKey)
        {
            // Example: the bytes {1, 2, 3} become "AQID".
            var encodedClientRand = Convert.ToBase64String(srpClientRandomKey);
            return
                string.Empty + "<Request>\n"
                + "<ClientRand>" + encodedClientRand + "</ClientRand>\n"
                + "</Request>\r\n";
        }

        public static string ForAuthLoginStart(string loginName)
        {
            return
                string.Empty
                + "<Request>\n"
                + "<LoginName>" + loginName + "</LoginName>\n"
                + "<NetAddress>127.0.0.1</NetAddress>\n"
                + "</Request>\r\n";
        }

        public static string ForAuthKeyData(string session, string keyData)
        {
            return
                string.Empty + "<Request>\n"
                + "<Session>" + session + "</Session>\n"
                + "<KeyData>" + keyData + "</KeyData>\n"
                + "</Request>\r\n";
        }

        /// <summary>
        /// A new AES-256 key is made on each call. The premaster secret and authnToken are
        /// encrypted with it through CryptoHelper.AES256Encrypt, while the key itself goes through
        /// Utils.EncryptDataByRSA with serverPublicKey and is base64-encoded into EncryptionKey.
        /// EncryptionAlgorithm is always written as AES.
        /// </summary>
        public static string ForAuthTokenKeyData(byte[] premasterSecretKeyData, byte[] serverPublicKey, string authnToken, string providerCode, string appId)
        {
            using (var aes = CryptoHelper.CreateAES256())
            {
                var encryptedServerPublicKey = Convert.ToBase64String(Utils.EncryptDataByRSA(aes.Key, serverPublicKey));
                var encryptedPremastserSecretKeyData = CryptoHelper.AES256Encrypt(premasterSecretKeyData, aes.Key);
                // The token is turned into UTF-8 bytes first, so a null authnToken throws from
                // GetBytes.
                var encryptedAuthToken = CryptoHelper.AES256Encrypt(Encoding.UTF8.GetBytes(authnToken), aes. Key);

                aes.Dispose();

                return
                    string.Empty + "<Request>\n"
                    + "<EncryptionAlgorithm>AES</EncryptionAlgorithm>\n"
                    + "<EncryptionKey>" + encryptedServerPublicKey + "</EncryptionKey>\n"
                    + "<PremasterSecret>" + encryptedPremastserSecretKeyData + "</PremasterSecret>\n"
                    + "<AuthnToken>" + encryptedAuthToken + "</AuthnToken>\n"
                    + "<AuthProviderCode>" + providerCode + "</AuthProviderCode>\n"
                    + "<AppId>" + appId + "</AppId>\n"
                    + "</Request>\r\n";
            }
        }

        public static string ForAuthLoginFinish()
        {
            return EmptyRequest;
        }

        public static string ForAuthRequestToken(string appId)
        {
            // Unlike the other bodies, this one has no newline between elements, only the final
            // \r\n.
            return "<Request>"
                 + "<AppId>" + appId + "</AppId>"
                 + "</Request>\r\n";
        }

        /// <summary>
        /// Yields, for example, &lt;Error code="-1" text="timeout" /&gt;, the shape
        /// StsErrorMessageBody.Fill reads; there is no trailing \r\n.
        /// </summary>
        public static string ForError(int code, string message)
        {
            return $"<Error code=\"{code}\" text=\"{message}\" />";
        }

        public static string ForIpAuthzSendIpAuthCode()
        {
            return EmptyRequest;
        }

        public static string ForAuthVerifySecondaryAuth(SecondaryAuthType authType, string authCode)
        {
            // AuthType is sent as the enum's integer value, which ReplyAuthLoginFinish reads back
            // with int.TryParse.
            return
                string.Empty + "<Request>\n"
                + $"<AuthType>{(int)authType}</AuthType>\n"
                + "<Value>" + authCode + "</Value>\n"
                + "</Request>\r\n";
        }

        public static string ForIpAuthzAddIp()
        {
            return EmptyRequest;
        }

        public static string ForAuthLogoutMyClient()
        {
            return EmptyRequest;
        }
    }
}
