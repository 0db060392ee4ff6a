/*
 * Encrypts strings with DES into Base64 text and decrypts them back, using a caller-supplied key
 * and initialization vector in both directions.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Manager.Security {
    class Crypt {
        public static string DESEncrypt(byte[] key, byte[] vector, string value) {
            DES des = new DESCryptoServiceProvider();
            MemoryStream memoryStream = new MemoryStream();
            // The CryptoStream writes its ciphertext into memoryStream as plaintext bytes are
            // written to it.
            CryptoStream output = new CryptoStream(memoryStream, des.CreateEncryptor(key, vector), CryptoStreamMode.Write);
            byte[] bytes = Encoding.UTF8.GetBytes(value);
            output.Write(bytes, 0, bytes.Length);
            // Pads and emits the last block. Without it the tail of the ciphertext would be
            // missing, so even an empty string yields one 8-byte block.
            output.FlushFinalBlock();
            output.Close();
            return Convert.ToBase64String(memoryStream.ToArray());
        }
        public static string DESDecrypt(byte[] key, byte[] vector, string value) {
            // Any exception, such as from non-Base64 input or bad padding, falls to the catch
            // below.
            try {
                DES des = new DESCryptoServiceProvider();
                MemoryStream memoryStream = new MemoryStream();
                CryptoStream output = new CryptoStream(memoryStream, des.CreateDecryptor(key, vector), CryptoStreamMode.Write);
                byte[] bytes = Convert.FromBase64String(value);
                output.Write(bytes, 0, bytes.Length);
                output.FlushFinalBlock();
                output.Close();
                return Encoding.UTF8.GetString(memoryStream.ToArray());
            }
            catch {
                // A failed decrypt returns the input unchanged, so the caller gets no sign that
                // decryption did not happen.
                return value;
            }
        }
    }
}
