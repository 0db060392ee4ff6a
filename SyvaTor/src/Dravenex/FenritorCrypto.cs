/*
 * Wraps Windows CryptoAPI calls from CryptoApi to turn a password into an RC4 key and run data
 * through it, plus a reversible digit encoding of strings. Each RC4 method acquires a provider
 * context, hashes the password with MD5, derives a key, processes the data, then destroys the key
 * and releases the context. Nothing is kept between calls except ErrorMessage. DecryptRSA does its
 * own key setup with a 128-bit key and works in 1000-byte blocks, while the other RC4 methods use
 * AcquireContextAndKey with a 40-bit exportable key and a single call. EncryptInt and DecryptInt
 * are inverses and use no cryptography.
 */
using Dravenex.Helpers;
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

namespace Dravenex
{
    public class FenritorCrypto
    {
        /// <summary>
        /// Bytes handed to CryptEncrypt per call in DecryptRSA; a block shorter than this marks the
        /// last one.
        /// </summary>
        private const int BlockSize = 1000;
        /// <summary>
        /// Extra room at the end of the DecryptRSA block buffer, whose full length is given to
        /// CryptEncrypt as the buffer size.
        /// </summary>
        private const int BlockPadding = 8;
        /// <summary>
        /// CryptDeriveKey flags whose upper 16 bits give the key length, here 0x0080 = 128 bits.
        /// </summary>
        private const int DeriveKeyFlags128Bit = 0x00800000;
        /// <summary>
        /// Upper 16 bits 0x0028 give a 40-bit key and the low bit asks for an exportable key; used
        /// for every key made by AcquireContextAndKey.
        /// </summary>
        private const int DeriveKeyFlags40BitExportable = 0x00280001;

        /// <summary>
        /// Set only by DecryptRSA, which clears it at its start and fills it with the Win32 error
        /// text when a setup step fails.
        /// </summary>
        public string ErrorMessage { get; private set; }

        /// <summary>
        /// Runs pInput through an RC4 key derived from the MD5 hash of secretKey's UTF-16 bytes and
        /// returns true when output was produced. Each setup failure releases the handles made so
        /// far, records ErrorMessage and returns false with empty pData.
        /// </summary>
        public bool DecryptRSA(byte[] pInput, string secretKey, out byte[] pData)
        {
            IntPtr hProv = IntPtr.Zero;
            bool fFinal;
            ErrorMessage = string.Empty;
            pData = new byte[] { };

            if (!CryptoApi.CryptAcquireContext(ref hProv, null, "Microsoft Enhanced RSA and AES Cryptographic Provider", CryptoApi.PROV_RSA_AES, CryptoApi.CRYPT_VERIFYCONTEXT))
            {
                ErrorMessage = new Win32Exception(Marshal.GetLastWin32Error()).Message;
                return false;
            }

            IntPtr hHash = IntPtr.Zero;
            if (!CryptoApi.CryptCreateHash(hProv, CryptoApi.CALG_MD5, IntPtr.Zero, 0, ref hHash))
            {
                ErrorMessage = new Win32Exception(Marshal.GetLastWin32Error()).Message;
                CryptoApi.CryptReleaseContext(hProv, 0);
                return false;
            }

            byte[] strBytes = Encoding.Unicode.GetBytes(secretKey.ToCharArray());
            if (!CryptoApi.CryptHashData(hHash, strBytes, secretKey.Length, 0))
            {
                ErrorMessage = new Win32Exception(Marshal.GetLastWin32Error()).Message;
                CryptoApi.CryptDestroyHash(hHash);
                CryptoApi.CryptReleaseContext(hProv, 0);
                return false;
            }

            IntPtr hKey = IntPtr.Zero;
            if (!CryptoApi.CryptDeriveKey(hProv, (uint)CryptoApi.CALG_RC4, hHash, DeriveKeyFlags128Bit, ref hKey))
            {
                ErrorMessage = new Win32Exception(Marshal.GetLastWin32Error()).Message;
                CryptoApi.CryptDestroyHash(hHash);
                CryptoApi.CryptReleaseContext(hProv, 0);
                return false;
            }

            byte[] blockData = new byte[BlockSize + BlockPadding];
            int inputIndex = 0;
            do
            {
                // A full block is taken unless fewer than BlockSize bytes remain; 2500 bytes give
                // 1000, 1000, 500 with the last flagged final, while 2000 bytes give 1000, 1000
                // and then an empty final block.
                int bytesRead = (inputIndex + BlockSize < pInput.Length) ? BlockSize : pInput.Length - inputIndex;

                fFinal = (bytesRead < BlockSize);

                Array.Copy(pInput, inputIndex, blockData, 0, bytesRead);
                if (!CryptoApi.CryptEncrypt(hKey, IntPtr.Zero, fFinal, 0, blockData, ref bytesRead, blockData.Length))
                {
                    // A failed block discards all output so far, so the method returns false.
                    Array.Resize(ref pData, 0);
                    break;
                }

                Array.Resize(ref pData, pData.Length + bytesRead);
                // RC4 keeps the length unchanged, so output offsets match inputIndex.
                Array.Copy(blockData, 0, pData, inputIndex, bytesRead);
                inputIndex += bytesRead;

            } while (fFinal != true);

            CryptoApi.CryptDestroyKey(hKey);

            CryptoApi.CryptDestroyHash(hHash);

            CryptoApi.CryptReleaseContext(hProv, 0);

            // Empty input yields empty output and so also returns false.
            return (pData.Length > 0);
        }

        #region Rc4

        /// <summary>
        /// Encrypt an ASCII string with RC4
        /// </summary>
        /// <param name="rc4Password">RC4 password</param>
        /// <returns>Encrypted string</returns>
        public string EncryptRC4(string input, string rc4Password)
        {
            string ret = "";
            IntPtr hProv = IntPtr.Zero, hKey = IntPtr.Zero;

            // Characters outside ASCII become '?' under Encoding.ASCII before encryption.
            var bytData = Encoding.ASCII.GetBytes(input.ToCharArray());

            if (AcquireContextAndKey(rc4Password, CryptoApi.CALG_RC4, ref hProv, ref hKey))
            {
                var encryptLen = bytData.Length;

                // Encrypts bytData in place; the buffer size equals the data length because RC4
                // adds no padding.
                if (CryptoApi.CryptEncrypt(hKey, IntPtr.Zero, true, 0, bytData, ref encryptLen, encryptLen))
                {
                    for (int i = 0; i < encryptLen; i++)
                    {
                        // Each cipher byte becomes the char with the same code (0-255), the form
                        // DecryptRC4(string) reads back.
                        ret += Convert.ToChar(bytData[i]);
                    }
                }

                CryptoApi.CryptDestroyKey(hKey);
            }

            // hProv can be set even when AcquireContextAndKey returned false, so it is released
            // apart from the key.
            if (hProv != IntPtr.Zero)
            {
                CryptoApi.CryptReleaseContext(hProv, 0);
            }

            // Empty when key setup or encryption failed.
            return ret;
        }

        /// <summary>
        /// Encrypt a byte array with RC4
        /// </summary>
        /// <param name="rc4Password">RC4 password</param>
        public byte[] EncryptRC4(byte[] input, string rc4Password)
        {
            // data is the caller's array, so encryption overwrites input and the returned array is
            // that same object; null means failure.
            byte[] data = input;
            byte[] ret = null;
            IntPtr hProv = IntPtr.Zero, hKey = IntPtr.Zero;

            if (AcquireContextAndKey(rc4Password, CryptoApi.CALG_RC4, ref hProv, ref hKey))
            {
                var encryptLen = data.Length;

                if (CryptoApi.CryptEncrypt(hKey, IntPtr.Zero, true, 0, data, ref encryptLen, encryptLen))
                {
                    ret = data;
                }

                CryptoApi.CryptDestroyKey(hKey);
            }

            if (hProv != IntPtr.Zero)
            {
                CryptoApi.CryptReleaseContext(hProv, 0);
            }

            return ret;
        }

        /// <summary>
        /// Decrypt an RC4 encoded string.
        /// </summary>
        /// <param name="rc4Password">RC4 password</param>
        /// <returns>Unencrypted string</returns>
        public string DecryptRC4(string input, string rc4Password)
        {
            IntPtr hProv = IntPtr.Zero, hKey = IntPtr.Zero;
            
            var chars = input.ToCharArray();

            var data = new byte[input.Length];

            // Every char must have a code from 0 to 255, or Convert.ToByte throws
            // OverflowException.
            for (int idx = 0; idx < input.Length; idx++)
                data[idx] = Convert.ToByte(chars[idx]);

            string ret = "";

            if (AcquireContextAndKey(rc4Password, CryptoApi.CALG_RC4, ref hProv, ref hKey))
            {
                int len = data.Length;

                // Decrypts data in place as a single final block, with no hash.
                if (CryptoApi.CryptDecrypt(hKey, 0, 1, 0, data, ref len))
                {
                    // Decoded bytes above 127 come out as '?' under Encoding.ASCII.
                    ret = Encoding.ASCII.GetString(data);
                }

                CryptoApi.CryptDestroyKey(hKey);
            }

            if (hProv != IntPtr.Zero)
            {
                CryptoApi.CryptReleaseContext(hProv, 0);
            }

            return ret;
        }

        /// <summary>
        /// Decrypt a byte array with RC4
        /// </summary>
        /// <param name="rc4Password">RC4 password</param>
        public byte[] DecryptRC4(byte[] input, string rc4Password)
        {
            // Decryption overwrites the caller's array, and the same array is returned on success;
            // null means failure.
            byte[] data = input;
            byte[] ret = null;
            IntPtr hProv = IntPtr.Zero, hKey = IntPtr.Zero;

            if (AcquireContextAndKey(rc4Password, CryptoApi.CALG_RC4, ref hProv, ref hKey))
            {
                int len = data.Length;

                if (CryptoApi.CryptDecrypt(hKey, 0, 1, 0, data, ref len))
                {
                    ret = data;
                }

                CryptoApi.CryptDestroyKey(hKey);
            }

            if (hProv != IntPtr.Zero)
            {
                CryptoApi.CryptReleaseContext(hProv, 0);
            }

            return ret;
        }

        /// <summary>
        /// Convert an input string to an 'encrypted' int string.
        /// Each character is converted to an int and padded to 3 characters; a code of 1000 or more
        /// is written as "x" and 5 digits.
        /// </summary>
        /// <param name="input">Character string</param>
        public string EncryptInt(string input)
        {
            string encstr = input;
            string dump = "";

            // Format "00#" pads codes below 1000 to three digits, e.g. 'A' (65) gives "065";
            // larger codes get an "x" and five digits, e.g. code 8364 gives "x08364".
            var bob = encstr.Aggregate(dump, (f, ch) => f + (ch < 1000 ? Convert.ToUInt16(ch).ToString("00#") : "x" + Convert.ToUInt16(ch).ToString("D5")));

            return bob;
        }

        /// <summary>
        /// Convert an input string of 3-digit character codes (or "x" and 5 digits) to a character string.
        /// </summary>
        /// <param name="input">String of 3-digit character codes</param>
        /// <returns>Character string</returns>
        public string DecryptInt(string input)
        {
            string decstr = "";

            string tempSubStringOfEncStr = input;

            while(tempSubStringOfEncStr.Length > 0)
            {
                // An 'x' marks a five-digit code, otherwise three digits are read; "065x08364"
                // decodes to 'A' then the char with code 8364. Input not made of such groups makes
                // Substring or int.Parse throw.
                var start = tempSubStringOfEncStr[0] == 'x' ? 1 : 0;
                var width = start == 1 ? 5 : 3;
                decstr += Convert.ToChar(int.Parse(tempSubStringOfEncStr.Substring(start, width))).ToString();
                tempSubStringOfEncStr = tempSubStringOfEncStr.Substring(start + width);
            }

            return decstr;
        }

        #endregion

        /// <summary>
        /// Sets hProv to a verify-context full RSA provider and hKey to a key for algorithmId,
        /// derived with 40-bit exportable flags from the MD5 hash of password's UTF-16 bytes.
        /// Returns true only when the key was derived; hProv may still be set on false, so callers
        /// release it. The hash is always destroyed once created.
        /// </summary>
        private bool AcquireContextAndKey(string password, int algorithmId, ref IntPtr hProv, ref IntPtr hKey)
        {
            bool result = false;

            if (CryptoApi.CryptAcquireContext(ref hProv, null, null, CryptoApi.PROV_RSA_FULL, CryptoApi.CRYPT_VERIFYCONTEXT))
            {
                if (Marshal.GetLastWin32Error() == unchecked((int)0x80090016))
                {
                    CryptoApi.CryptAcquireContext(ref hProv, null, null, CryptoApi.PROV_RSA_FULL, CryptoApi.CRYPT_VERIFYCONTEXT | CryptoApi.CRYPT_NEWKEYSET);
                }
            }

            if (hProv != IntPtr.Zero)
            {
                IntPtr hHash = IntPtr.Zero;

                if (CryptoApi.CryptCreateHash(hProv, CryptoApi.CALG_MD5, IntPtr.Zero, 0, ref hHash))
                {
                    byte[] passdata = Encoding.Unicode.GetBytes(password);

                    if (CryptoApi.CryptHashData(hHash, passdata, passdata.Length, 0))
                    {
                        result = CryptoApi.CryptDeriveKey(hProv, (uint)algorithmId, hHash, DeriveKeyFlags40BitExportable, ref hKey);
                    }

                    CryptoApi.CryptDestroyHash(hHash);
                }
            }

            return result;
        }
    }

}
