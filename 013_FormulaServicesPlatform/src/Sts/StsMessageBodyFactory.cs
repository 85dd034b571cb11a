/*
 * Builds the XML request bodies sent in STS messages by string concatenation, one method per
 * request kind. Every body except ForError's ends in CRLF, and requests that carry no data share
 * one empty Request element. ForAuthTokenKeyData is the only method that encrypts: it makes a
 * fresh AES-256 key, wraps it with the server's RSA public key, and encrypts the secret and token
 * with it.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using Formula.Security;
namespace Formula.Services.Platform.Sts
{
    public static class StsMessageBodyFactory
    {
        const string EmptyRequest = "<Request></Request>\r\n";
        /// <summary>
        /// Each argument becomes one child element in the order shown; inner lines end in LF and
        /// only the closing tag gets CRLF.
        /// </summary>
        public static string ForStsConnect(int connType, int processId, int productType, int appIndex, string address, int programId, int build)
        {
            return "" +
                "<Connect>\n" +
                string.Format("<ConnType>{0}</ConnType>\n", connType) +
                string.Format("<Process>{0}</Process>\n", processId) +
                string.Format("<ProductType>{0}</ProductType>\n", productType) +
                string.Format("<AppIndex>{0}</AppIndex>\n", appIndex) +
                "<Address>" + address + "</Address>\n" +
                string.Format("<Program>{0}</Program>\n", programId) +
                string.Format("<Build>{0}</Build>\n", build) +
                "</Connect>\r\n" +
                "";
        }
        public static string ForAuthLoginTokenStart(byte[] srpClientRandomKey)
        {
            // The client random bytes are sent as Base64, so 32 bytes become a 44-character
            // string.
            string randomKey = Convert.ToBase64String(srpClientRandomKey);
            return "" +
                "<Request>\n" +
                "<ClientRand>" + randomKey + "</ClientRand>\n" +
                "</Request>\r\n" +
                "";
        }
        public static string ForAuthLoginStart(string loginName)
        {
            return "" +
                "<Request>\n" +
                "<LoginName>" + loginName + "</LoginName>\n" +
                "<NetAddress>127.0.0.1</NetAddress>\n" +
                "</Request>\r\n" +
                "";
        } // ForAuthLoginStart
        public static string ForAuthKeyData(string session, string keyData)
        {
            return "" +
                "<Request>\n" +
                "<Session>" + session + "</Session>\n" +
                "<KeyData>" + keyData + "</KeyData>\n" +
                "</Request>\r\n" +
                "";
        } // ForAuthKeyData
        /// <summary>
        /// A new AES-256 key is made for each call and disposed with aes, so only its RSA-wrapped
        /// form appears in the body; useAlternativeRsa chooses which Utils RSA routine does the
        /// wrapping.
        /// </summary>
        public static string ForAuthTokenKeyData(byte[] premasterSecretKeyData, byte[] serverPublicKey, string authnToken, string providerCode, string appId, bool useAlternativeRsa = false)
        {
            using (RijndaelManaged aes = CryptoHelper.CreateAES256())
            {
                // encrypt AES key by Rsa server public key
                byte[] key = useAlternativeRsa
                    ? Utils.EncryptDataByRSAStandard(aes.Key, serverPublicKey)
                    : Utils.EncryptDataByRSA(aes.Key, serverPublicKey);
                // The wrapped key is Base64-encoded so the binary result can sit in XML text.
                string encryptedKey = Convert.ToBase64String(key);
                // encrypt data by AES
                string encryptedSecret = CryptoHelper.AES256Encrypt(premasterSecretKeyData, aes.Key);
                // The token string becomes UTF-8 bytes before encryption, and both ciphertexts use
                // the same AES key.
                string encryptedToken = CryptoHelper.AES256Encrypt(Encoding.UTF8.GetBytes(authnToken), aes.Key);
                return "" +
                    "<Request>\n" +
                    "<EncryptionAlgorithm>AES</EncryptionAlgorithm>\n" +
                    "<EncryptionKey>" + encryptedKey + "</EncryptionKey>\n" +
                    "<PremasterSecret>" + encryptedSecret + "</PremasterSecret>\n" +
                    "<AuthnToken>" + encryptedToken + "</AuthnToken>\n" +
                    "<AuthProviderCode>" + providerCode + "</AuthProviderCode>\n" +
                    "<AppId>" + appId + "</AppId>\n" +
                    "</Request>\r\n" +
                    "";
            }
        } // ForAuthTokenKeyData
        public static string ForAuthLoginFinish()
        {
            return EmptyRequest;
        }
        public static string ForAuthRequestToken(string appId)
        {
            // Written on a single line: app id 5 gives <Request><AppId>5</AppId></Request>
            // followed by CRLF.
            return string.Format("<Request><AppId>{0}</AppId></Request>\r\n", appId);
        }
        public static string ForError(int code, string message)
        {
            // For code -1 and text Timeout this gives <Error code="-1" text="Timeout" />, the
            // shape StsErrorMessageBody.Fill reads back.
            return string.Format("<Error code=\"{0}\" text=\"{1}\" />", code, message);
        }
        public static string ForIpAuthzSendIpAuthCode()
        {
            return EmptyRequest;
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
