/*
 * Encrypts and decrypts short strings with the RSA key pair kept in one named key container, so
 * values written by one instance can be read by another using that container; text travels as
 * ASCII, ciphertext as Base64.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace SOLLAVEX.CRM
{
    public class RsaCrypter
    {
        private RSACryptoServiceProvider rsa;

        public RsaCrypter()
        {
            CspParameters cspParams = new CspParameters();

            cspParams.KeyContainerName = "BRIVOLIA Outlook Integration";

            rsa = new RSACryptoServiceProvider(cspParams);
        }

        public string Encrypt(string strToEncrypt)
        {
            return Convert.ToBase64String(rsa.Encrypt(Encoding.ASCII.GetBytes(strToEncrypt), false));
        }

        public string Decrypt(string strToDecrypt)
        {
            return Encoding.ASCII.GetString(rsa.Decrypt(Convert.FromBase64String(strToDecrypt), false));
        }
    }
}
