/*
 * Encrypts strings with Triple DES under a fixed key and IV and returns Base64, and decrypts such
 * text back. Every constructor goes through initialize, which checks the lengths and sets zero
 * padding. Encrypt turns ASCII text into bytes, writes them through an encrypting CryptoStream and
 * trims the result to whole blocks. Decrypt reverses this and strips the trailing zero bytes that
 * the padding added.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace SOLLAVEX.CRM
{
    public class TripleDesCrypter
    {
        private TripleDESCryptoServiceProvider tripleDES = new TripleDESCryptoServiceProvider();
        private byte[] key;
        private byte[] IV;

        public TripleDesCrypter(byte[] key, byte[] IV)
        {
            initialize(key, IV);
        }

        /// <summary>
        /// The single-argument constructors reuse the key bytes as the IV, which passes the
        /// equal-length check in initialize.
        /// </summary>
        public TripleDesCrypter(byte[] key)
        {
            initialize(key, key);
        }

        public TripleDesCrypter(string keyStr, string IVStr)
        {
            initialize(Encoding.ASCII.GetBytes(keyStr), Encoding.ASCII.GetBytes(IVStr));
        }

        public TripleDesCrypter(string keyStr)
        {
            initialize(Encoding.ASCII.GetBytes(keyStr), Encoding.ASCII.GetBytes(keyStr));
        }

        /// <summary>
        /// Rounds a length up to whole blocks. The block is 64 bits, so 8 bytes: 5 bytes give 8 +
        /// 8*0 = 8, 16 bytes give 16, and 17 give 24.
        /// </summary>
        private int getRealLength(byte[] array)
        {
            if ((array.Length % (tripleDES.BlockSize / 8)) > 0)
                return (tripleDES.BlockSize / 8) + (8 * (array.Length / (tripleDES.BlockSize / 8)));
            else
                return (8 * (array.Length / (tripleDES.BlockSize / 8)));
        }

        private byte[] encryptData(string strToEncrypt)
        {
            MemoryStream ms = new MemoryStream();
            CryptoStream cs = new CryptoStream(ms, tripleDES.CreateEncryptor(key, IV), CryptoStreamMode.Write);
            byte[] bytes = Encoding.ASCII.GetBytes(strToEncrypt);
            cs.Write(bytes, 0, strToEncrypt.Length);
            // Closing the CryptoStream writes the final zero-padded block, so it must come before
            // the buffer is read.
            cs.Close();
            ms.Close();

            int realLength = getRealLength(bytes);
            byte[] encryptedData = new byte[realLength];
            for (int i = 0; i < realLength; i++)
                encryptedData[i] = ms.GetBuffer()[i];

            return encryptedData;
        }

        private string decryptData(byte[] strToDecrypt)
        {
            MemoryStream ms = new MemoryStream();
            ms.Write(strToDecrypt, 0, strToDecrypt.Length);
            ms.Seek(0, SeekOrigin.Begin);

            CryptoStream cs = new CryptoStream(ms, tripleDES.CreateDecryptor(key, IV), CryptoStreamMode.Read);
            // Reads until the stream ends; the plaintext is never longer than the ciphertext.
            byte[] fromEncrypt = new byte[strToDecrypt.Length];

            int len = 0, n;
            while ((n = cs.Read(fromEncrypt, len, fromEncrypt.Length - len)) > 0)
                len += n;

            byte[] realData = new byte[len];
            for (int i = 0; i < len; i++)
                realData[i] = fromEncrypt[i];

            cs.Close();
            ms.Close();

            return Encoding.ASCII.GetString(realData);
        }

        private void initialize(byte[] key, byte[] IV)
        {
            if (key.Length != 24 && key.Length != 16)
            {
                throw new ArgumentException("Key Length must be 16 or 24.");
            }
            if (key.Length != IV.Length)
            {
                throw new ArgumentException("Key and Initialization Vector Length must be equal.");
            }
            this.key = key;
            this.IV = IV;

            // Zero padding adds no block when the input is already a multiple of 8 bytes, which is
            // the length getRealLength returns for such input.
            tripleDES.Padding = PaddingMode.Zeros;
        }

        public string Encrypt(string strToEncrypt)
        {
            return Convert.ToBase64String(encryptData(strToEncrypt));
        }

        public string Decrypt(string strToDecrypt)
        {
            string val = decryptData(Convert.FromBase64String(strToDecrypt));
            // Removes the zero bytes added by padding: "abc" decrypts to abc followed by five zero
            // bytes and comes back as "abc".
            return val.TrimEnd(new char[] { '\0' });
        }
    }
}
