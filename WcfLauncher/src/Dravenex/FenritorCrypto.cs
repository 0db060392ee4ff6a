/*
 * Uses the Windows CryptoAPI through a CryptoApi helper to decrypt and encrypt with RC4 keys
 * derived from an MD5 hash of a UTF-16 password, and adds a reversible decimal text encoding.
 * DecryptRSA builds its own context and processes input in 1000-byte chunks, recording failures in
 * ErrorMessage. The four RC4 methods share DeriveKey, which hands back a provider and a 40-bit key
 * that each caller must destroy and release. Failures are reported as an empty string or null.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

using Dravenex.Helpers;

namespace Dravenex
{
   public class FenritorCrypto
   {
      #region Properties

      /// <summary>
      /// Set only by DecryptRSA: it is cleared at the start, then filled with the Win32 error text
      /// if acquiring the context, creating the hash or deriving the key fails.
      /// </summary>
      private string errorMessage;

      public string ErrorMessage
      {
         get { return errorMessage; }
         private set { errorMessage = value; }
      }

      #endregion

      #region RSA

      /// <summary>
      /// Decrypts with an RC4 key derived from the MD5 hash of secretKey; CryptEncrypt serves here
      /// because RC4 applies the same keystream in both directions. Returns true only when pData is
      /// non-empty, so empty input or any failed step gives false.
      /// </summary>
      public bool DecryptRSA(byte[] pInput, string secretKey, out byte[] pData)
      {
         ErrorMessage = string.Empty;

         var provider = IntPtr.Zero;
         var hash = IntPtr.Zero;
         var key = IntPtr.Zero;
         var isFinal = false;

         pData = new byte[0];

         #region Create container

         if (CryptoApi.CryptAcquireContext(ref provider,
                                           null,
                                           null,
                                           CryptoApi.PROV_RSA_FULL,
                                           CryptoApi.CRYPT_VERIFYCONTEXT))
         {
            #region Create hash

            hash = IntPtr.Zero; //returned hash

            if (CryptoApi.CryptCreateHash(provider,
                                          0x8003, //CALG_MD5
                                          IntPtr.Zero,
                                          0,
                                          ref hash))
            {
               #region Hash the secret key

               var keyBytes = Encoding.Unicode.GetBytes(secretKey.ToCharArray());
               if (CryptoApi.CryptHashData(hash,
                                           keyBytes,
                                           secretKey.Length,
                                           0))
               {
                  #region Get decryption key

                  key = IntPtr.Zero; //returned key

                  if (CryptoApi.CryptDeriveKey(provider,
                                               0x6801, //CALG_RC4
                                               hash,
                                               0x80 << 0x10, //KEY_LENGTH = 128 (0x80)
                                               ref key))
                  {
                     #region Decrypt

                     var buffer = new byte[1008];
                     var offset = 0;

                     do
                     {
                        // A chunk is the smaller of 1000 and the bytes left, and only a chunk
                        // under 1000 is final. For 2500 bytes the chunks are 1000, 1000, then a
                        // final 500. For 2000 bytes they are 1000, 1000, then a final 0-byte
                        // chunk.
                        var dataLength = (offset + 1000 < pInput.Length ? 1000 : pInput.Length - offset);
                        isFinal = dataLength < 1000;
                        Array.Copy(pInput, offset, buffer, 0, dataLength);

                        if (!CryptoApi.CryptEncrypt(key,
                                                    IntPtr.Zero, //not used
                                                    isFinal,
                                                    0, //flags
                                                    buffer,
                                                    ref dataLength,
                                                    1008))
                        {
                           // A failed chunk discards everything decrypted so far, so the method
                           // returns false.
                           Array.Resize(ref pData, 0);
                           break;
                        }

                        // dataLength now holds the bytes CryptEncrypt produced; pData grows by
                        // that much, and offset advances by it, which for RC4 equals the chunk
                        // read.
                        Array.Resize(ref pData, pData.Length + dataLength);
                        Array.Copy(buffer, 0, pData, offset, dataLength);
                        offset += dataLength;
                     } while (!isFinal);

                     // Key, hash and context are released in reverse order of creation, each only
                     // if it was obtained.
                     CryptoApi.CryptDestroyKey(key);
                     #endregion
                  }
                  else
                     ErrorMessage = new Win32Exception(Marshal.GetLastWin32Error()).Message;

                  #endregion
               }
               #endregion

               CryptoApi.CryptDestroyHash(hash);
            }
            else
               ErrorMessage = new Win32Exception(Marshal.GetLastWin32Error()).Message;

            #endregion

            CryptoApi.CryptReleaseContext(provider, 0);
         }
         else
            ErrorMessage = new Win32Exception(Marshal.GetLastWin32Error()).Message;
         #endregion

         return pData.Length != 0;
      }

      #endregion

      #region RC4

      /// <summary>
      /// Encrypts the ASCII bytes of input (non-ASCII chars become '?') and maps each output byte
      /// to the char with the same code, 0–255. Returns an empty string on failure.
      /// </summary>
      public string EncryptRC4(string input, string rc4Password)
      {
         byte[] data = Encoding.ASCII.GetBytes(input.ToCharArray());
         string result = "";

         IntPtr provider = IntPtr.Zero;
         IntPtr key = IntPtr.Zero;

         // DeriveKey can set provider and still return false, so the release below sits outside
         // this if.
         if (DeriveKey(rc4Password, 0x6801, ref provider, ref key))
         {
            var dataLength = data.Length;
            if (CryptoApi.CryptEncrypt(key,
                                       IntPtr.Zero,
                                       true,
                                       0,
                                       data,
                                       ref dataLength,
                                       dataLength))
            {
               for (var i = 0; i < dataLength; result += Convert.ToChar(data[i]).ToString(), i++)
               {
                  //intentionally empty
               }
            }

            CryptoApi.CryptDestroyKey(key);
         }

         if (provider != IntPtr.Zero)
            CryptoApi.CryptReleaseContext(provider, 0); //flags must be 0

         return result;
      }

      /// <summary>
      /// Encrypts input in place and returns that same array, so the caller's array holds the
      /// ciphertext afterwards; returns null on failure.
      /// </summary>
      public byte[] EncryptRC4(byte[] input, string rc4Password)
      {
         IntPtr provider = IntPtr.Zero;
         IntPtr key = IntPtr.Zero;
         byte[] result = null;

         if (DeriveKey(rc4Password, 0x6801, ref provider, ref key))
         {
            var dataLength = input.Length;
            if (CryptoApi.CryptEncrypt(key,
                                       IntPtr.Zero,
                                       true,
                                       0,
                                       input,
                                       ref dataLength,
                                       dataLength))
            {
               result = input;
            }

            CryptoApi.CryptDestroyKey(key);
         }

         if (provider != IntPtr.Zero)
            CryptoApi.CryptReleaseContext(provider, 0); //flags must be 0

         return result;
      }

      /// <summary>
      /// Reverses the string EncryptRC4: each char's code becomes one byte, and Convert.ToByte
      /// throws OverflowException above 255. The output is decoded as ASCII, so only ASCII
      /// plaintext returns unchanged; failure gives an empty string.
      /// </summary>
      public string DecryptRC4(string input, string rc4Password)
      {
         byte[] data = new byte[input.Length];
         IntPtr provider = IntPtr.Zero;
         IntPtr key = IntPtr.Zero;
         string result = "";

         char[] chars = input.ToCharArray();
         for (var i = 0; i < input.Length; i++)
            data[i] = Convert.ToByte(chars[i]);

         if (DeriveKey(rc4Password, 0x6801, ref provider, ref key))
         {
            var dataLength = data.Length;
            // Convert.ToInt32(true) is 1, passed as the Final flag, so the whole buffer is
            // decrypted as one last block.
            if (CryptoApi.CryptDecrypt(key, 0, Convert.ToInt32(true), 0, data, ref dataLength))
            {
               result = Encoding.ASCII.GetString(data);
            }

            CryptoApi.CryptDestroyKey(key);
         }

         if (provider != IntPtr.Zero)
            CryptoApi.CryptReleaseContext(provider, 0); //flags must be 0

         return result;
      }

      /// <summary>
      /// Decrypts input in place and returns the same array, or null on failure.
      /// </summary>
      public byte[] DecryptRC4(byte[] input, string rc4Password)
      {
         IntPtr provider = IntPtr.Zero;
         IntPtr key = IntPtr.Zero;
         byte[] result = null;

         if (DeriveKey(rc4Password, 0x6801, ref provider, ref key))
         {
            var dataLength = input.Length;
            if (CryptoApi.CryptDecrypt(key, 0, Convert.ToInt32(true), 0, input, ref dataLength))
            {
               result = input;
            }

            CryptoApi.CryptDestroyKey(key);
         }

         if (provider != IntPtr.Zero)
            CryptoApi.CryptReleaseContext(provider, 0); //flags must be 0

         return result;
      }

      #endregion

      #region Temporary encryption

      /// <summary>
      /// Writes each char's code in decimal: three digits when below 1000, otherwise 'x' plus five
      /// digits. "A" gives "065", a char with code 20013 gives "x20013", and empty input gives an
      /// empty string.
      /// </summary>
      public string EncryptInt(string input)
      {
         var send = input;
         var seed = "";

         return send.Aggregate(seed, (cu, c) => cu + (c < 1000 ? Convert.ToUInt16(c).ToString("D3") : "x" + Convert.ToUInt16(c).ToString("D5")));
      }

      /// <summary>
      /// A leading 'x' means five digits follow, otherwise three. "065x20013" yields char 65 and
      /// then char 20013, and input in any other form makes Substring or int.Parse throw.
      /// </summary>
      public string DecryptInt(string input)
      {
         var result = "";
         while (input.Length > 0)
         {
            var start = input[0] == 'x' ? 1 : 0;
            var width = start == 1 ? 5 : 3;
            result += (Convert.ToChar(int.Parse(input.Substring(start, width))));
            input = input.Substring(start + width);
         }

         return result;
      }

      #endregion

      /// <summary>
      /// On success returns a derived key in key; the caller must destroy it and must release
      /// provider whenever it is non-zero, even if this returns false. The hash is destroyed here
      /// once created.
      /// </summary>
      private bool DeriveKey(string password, int algorithmId, ref IntPtr provider, ref IntPtr key)
      {
         bool result;

         result = false;
         if (!CryptoApi.CryptAcquireContext(ref provider,
                                            null,
                                            null,
                                            CryptoApi.PROV_RSA_FULL,
                                            CryptoApi.CRYPT_VERIFYCONTEXT) &&
             Marshal.GetLastWin32Error() == unchecked((int)0x80090016)) //bad keyset, we try to create it
         {
            // Retried with CRYPT_NEWKEYSET only after that error; any other failure goes straight
            // to the zero check below.
            CryptoApi.CryptAcquireContext(ref provider,
                                          null,
                                          null,
                                          CryptoApi.PROV_RSA_FULL,
                                          CryptoApi.CRYPT_VERIFYCONTEXT | 0x8); //CRYPT_NEWKEYSET
         }

         if (provider == IntPtr.Zero)
         {
            return result;
         }

         IntPtr hash = IntPtr.Zero;

         if (CryptoApi.CryptCreateHash(provider, 0x8003, IntPtr.Zero, 0, ref hash)) //CALG_MD5
         {
            var passwordBytes = Encoding.Unicode.GetBytes(password.ToCharArray());
            if (CryptoApi.CryptHashData(hash, passwordBytes, passwordBytes.Length, 0))
            {
               result = CryptoApi.CryptDeriveKey(
                  provider, (uint)algorithmId, hash, 0x280001, ref key); //CRYPT_EXPORTABLE, KEY_LENGTH = 40 (0x28)
            }

            CryptoApi.CryptDestroyHash(hash);
         }

         return result;
      }
   }
}
