/*
 * Selects which cipher operation CryptoHelper.Crypt performs and CryptoException records.
 */
namespace Formula.Security
{
    public enum CryptType
    {
        AES128Decrypt,
        AES128Encrypt,
        AES256Encrypt,
        AES256Decrypt,
        RSA2048Decrypt
    }
}
