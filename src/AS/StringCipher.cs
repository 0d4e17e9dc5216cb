/*
 * Turns a string into Base64 text by AES-encrypting its UTF-16 bytes, and reverses that. The key
 * and IV come from a passphrase and the shared salt. Both methods derive them the same way, so a
 * given passphrase always yields the same key and IV, and encrypting the same text twice gives the
 * same output.
 */
using System;
using System.Text;
using System.IO;
using System.Security.Cryptography;

namespace AS
{
    /// <summary>
    /// Encrypts and decrypts strings with AES using a passphrase.
    /// </summary>
    public class StringCipher
    {
         //AES recommended IV size is 128bits
        const int IvLength = 16; //Bytes

        //an arbitrary salt value is used to protect against attacks that use precomputed tables (such as rainbow tables, pre-computed hash chain)
        static readonly byte[] Salt = new byte[] { 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07, 0x08, 0x09, 0x0a, 0x0b, 0x0c, 0x0d };

        public static string Encrypt(string clearText, string EncryptionKey)
        {
            byte[] clearBytes = Encoding.Unicode.GetBytes(clearText);
            using (Aes encryptor = Aes.Create())
            {
                // The 32-byte key (AES-256) and the IV are consecutive reads of one derivation
                // stream. Decrypt must request them in this same order and with these sizes to get
                // matching values.
                var pdb = new Rfc2898DeriveBytes(EncryptionKey, Salt);
                encryptor.Key = pdb.GetBytes(32);
                encryptor.IV = pdb.GetBytes(IvLength);
                using (MemoryStream ms = new MemoryStream())
                {
                    using (CryptoStream cs = new CryptoStream(ms, encryptor.CreateEncryptor(), CryptoStreamMode.Write))
                    {
                        cs.Write(clearBytes, 0, clearBytes.Length);
                        // Closing flushes the final padded block into ms; reading ms before this
                        // would miss the last block.
                        cs.Close();
                    }
                    clearText = Convert.ToBase64String(ms.ToArray());
                }
            }
            return clearText;
        }


        public static string Decrypt(string cipherText, string EncryptionKey)
        {
	        // Space is not a Base64 character, so each one is taken to be a '+'. Any other invalid
	        // input still makes FromBase64String throw FormatException.
	        cipherText = cipherText.Replace(" ", "+");         // otherwise + would not work
	        byte[] cipherBytes = Convert.FromBase64String(cipherText);
            using (Aes encryptor = Aes.Create())
            {
                var pdb = new Rfc2898DeriveBytes(EncryptionKey, Salt);
                encryptor.Key = pdb.GetBytes(32);
                encryptor.IV = pdb.GetBytes(IvLength);
                using (MemoryStream ms = new MemoryStream())
                {
                    using (CryptoStream cs = new CryptoStream(ms, encryptor.CreateDecryptor(), CryptoStreamMode.Write))
                    {
                        cs.Write(cipherBytes, 0, cipherBytes.Length);
                        cs.Close();
                    }
                    cipherText = Encoding.Unicode.GetString(ms.ToArray());
                }
            }
            return cipherText;
        }
    }
}
