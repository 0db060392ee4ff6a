using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using Dravenex.Helpers;

namespace Dravenex
{
  /// <summary>
  /// Class for encrypting and decrypting
  /// </summary>

  public class FenritorCrypto
  {
    #region Private fields

    private string _errorMessage; // Erreur retournee par les fonctions

    #endregion

    #region Public properties

    /// <summary>
    /// Error Message
    /// </summary>
    public string ErrorMessage
    {
      get { return _errorMessage; }
      private set { _errorMessage = value; }
    }

    #endregion

    #region Public methods

    /// <summary>
    /// Decrypt a byte array.
    /// </summary>
    /// <param name="pInput">Array to decrypt.</param>
    /// <param name="secretKey">Key.</param>
    /// <param name="pData">Decrypted buffer.</param>
    /// <returns>Returns true if the decrypted buffer is not empty.</returns>
    public bool DecryptRSA(byte[] pInput, String secretKey, out byte[] pData)
    {
      IntPtr hProv = IntPtr.Zero;
      bool fFinal = false;
      ErrorMessage = string.Empty;
      pData = new byte[0];

      if (CryptoApi.CryptAcquireContext(ref hProv, null, "RSA Full", 1, CryptoApi.ProviderCreation.CRYPT_VERIFYCONTEXT))
      {
        IntPtr hHash = IntPtr.Zero;
        if (CryptoApi.CryptCreateHash(hProv, CryptoApi.AlgId.CALG_MD5, IntPtr.Zero, 0, ref hHash))
        {
          byte[] arrayOfBytes = Encoding.Unicode.GetBytes(secretKey.ToCharArray());
          if (CryptoApi.CryptHashData(hHash, arrayOfBytes, secretKey.Length, 0))
          {
            IntPtr hKey = IntPtr.Zero;
            if (CryptoApi.CryptDeriveKey(hProv, CryptoApi.AlgId.CALG_RC4, hHash, 0x80 << 16, ref hKey))
            {
              byte[] pbBuffer = new byte[1008];

              var position = 0;

              do
              {
                int size = ((position + 1000) < pInput.Length) ? 1000 : pInput.Length - position;
                fFinal = size < 1000;
                Array.Copy(pInput, position, pbBuffer, 0, size);
                if (CryptoApi.CryptEncrypt(hKey, IntPtr.Zero, fFinal, 0, pbBuffer, ref size, 1008))
                {
                  Array.Resize(ref pData, pData.Length + size);
                  Array.Copy(pbBuffer, 0, pData, position, size);
                  position += size;
                }
                else
                {
                  Array.Resize(ref pData, 0);
                  break;
                }
              }
              while (!fFinal);

              CryptoApi.CryptDestroyKey(hKey);
            }
            else
            {
              ErrorMessage = new Win32Exception(Marshal.GetLastWin32Error()).Message;
            }
          }

          CryptoApi.CryptDestroyHash(hHash);
        }
        else
        {
          ErrorMessage = new Win32Exception(Marshal.GetLastWin32Error()).Message;
        }

        CryptoApi.CryptReleaseContext(hProv, 0);
      }
      else
      {
        ErrorMessage = new Win32Exception(Marshal.GetLastWin32Error()).Message;
      }

      return (pData.Length != 0);
    }

    /// <summary>
    /// Encrypt a string with the RC4 encryption algorithm.
    /// </summary>
    /// <param name="input">String to encrypt.</param>
    /// <param name="rc4Password">Password to use in the encryption.</param>
    /// <returns>Returns the ecrypted string.</returns>
    public string EncryptRC4(string input, string rc4Password)
    {
      string cipherString = "";

      var inputBytes = Encoding.ASCII.GetBytes(input.ToCharArray());

      // CryptAcquireContext function
      // http://msdn.microsoft.com/en-us/library/windows/desktop/aa379886.aspx
      IntPtr hProv = IntPtr.Zero;
      IntPtr hKey = IntPtr.Zero;

      if (RC4GetKey(rc4Password, (int)CryptoApi.AlgId.CALG_RC4, ref hProv, ref hKey))
      {
        int size = inputBytes.Length;

        if (CryptoApi.CryptEncrypt(hKey, IntPtr.Zero, true, 0, inputBytes, ref size, size))
        {
          for (int j = 0; j < size; j++)
          {
            cipherString += Convert.ToChar(inputBytes[j]);
          }
        }

        CryptoApi.CryptDestroyKey(hKey);
      }

      if (hProv != IntPtr.Zero)
      {
        CryptoApi.CryptReleaseContext(hProv, 0);
      }

      return cipherString;
    }

    /// <summary>
    /// Encrypt an array of bytes with the RC4 encryption algorithm.
    /// </summary>
    /// <param name="input">Array of bytes to encrypt.</param>
    /// <param name="rc4Password">Password</param>
    /// <returns>Returns the encrypted string in the array of bytes.</returns>
    public byte[] EncryptRC4(byte[] input, string rc4Password)
    {
      byte[] bA;

      byte[] cipherBytes = null;

      // CryptAcquireContext function
      // http://msdn.microsoft.com/en-us/library/windows/desktop/aa379886.aspx
      IntPtr hProv = IntPtr.Zero;
      IntPtr hKey = IntPtr.Zero;
      if (RC4GetKey(rc4Password, (int)CryptoApi.AlgId.CALG_RC4, ref hProv, ref hKey))
      {
        bA = input;
        int size = bA.Length;

        if (CryptoApi.CryptEncrypt(hKey, IntPtr.Zero, true, 0, bA, ref size, size))
        {
          cipherBytes = bA;
        }

        CryptoApi.CryptDestroyKey(hKey);
      }

      if (hProv != IntPtr.Zero)
      {
        CryptoApi.CryptReleaseContext(hProv, 0);
      }

      return cipherBytes;
    }

    /// <summary>
    /// Decrypt an encrypted string with the RC4 encryption algorithm.
    /// </summary>
    /// <param name="input">Encrypted string.</param>
    /// <param name="rc4Password">Password used to create the encrypted string.</param>
    /// <returns>Returns the decrypted string.</returns>
    public string DecryptRC4(string input, string rc4Password)
    {
      string clearString = "";

      var inputChars = input.ToCharArray();

      var inputBytes = new Byte[input.Length];

      {
        int counter = 0;

        while (counter < input.Length)
        {
          inputBytes[counter] = Convert.ToByte(inputChars[counter]);
          counter++;
        }
      }

      // CryptAcquireContext function
      // http://msdn.microsoft.com/en-us/library/windows/desktop/aa379886.aspx
      IntPtr hProv = IntPtr.Zero;
      IntPtr hKey = IntPtr.Zero;
      if (RC4GetKey(rc4Password, (int)CryptoApi.AlgId.CALG_RC4, ref hProv, ref hKey))
      {
        int size = inputBytes.Length;

        if (CryptoApi.CryptDecrypt(hKey, 0, 1, 0, inputBytes, ref size))
        {
          clearString = Encoding.ASCII.GetString(inputBytes);
        }

        CryptoApi.CryptDestroyKey(hKey);
      }

      if (hProv != IntPtr.Zero)
      {
        CryptoApi.CryptReleaseContext(hProv, 0);
      }

      return clearString;
    }

    /// <summary>
    /// Decrypt an encrypted array of bytes with the RC4 encryption agorithm.
    /// </summary>
    /// <param name="input">Encrypted string in an array of bytes.</param>
    /// <param name="rc4Password">Password used to create the encrypted string.</param>
    /// <returns>Returns the decrypted string.</returns>
    public byte[] DecryptRC4(byte[] input, string rc4Password)
    {
      byte[] bA;
      byte[] clearBytes = null;

      // CryptAcquireContext function
      // http://msdn.microsoft.com/en-us/library/windows/desktop/aa379886.aspx
      IntPtr hProv = IntPtr.Zero;
      IntPtr hKey = IntPtr.Zero;
      if (RC4GetKey(rc4Password, (int)CryptoApi.AlgId.CALG_RC4, ref hProv, ref hKey))
      {
        bA = input;
        int size = bA.Length;

        if (CryptoApi.CryptDecrypt(hKey, 0, 1, 0, bA, ref size))
        {
          clearBytes = bA;
        }

        CryptoApi.CryptDestroyKey(hKey);
      }
      if (hProv != IntPtr.Zero)
      {
        CryptoApi.CryptReleaseContext(hProv, 0);
      }

      return clearBytes;
    }

    /// <summary>
    /// Encrypt a string by replacing each character by its equivalent in the UNICODE table.
    /// </summary>
    /// <param name="input">String to encrypt.</param>
    /// <returns>Returns the encrypted string.</returns>
    public string EncryptInt(string input)
    {
      return input.Aggregate("", (e, c) => e + (c < 1000 ? Convert.ToUInt16(c).ToString("D3") : "x" + Convert.ToUInt16(c).ToString("D5")));
    }

    /// <summary>
    /// Decrypt a string by replacing each character by its equivalent in the UNICODE table.
    /// </summary>
    /// <param name="input">String to decrypt.</param>
    /// <returns>Returns the decrypted string.</returns>
    public string DecryptInt(string input)
    {
      string outputString = "";
      string strInput = input;

      while (strInput.Length > 0)
      {
        var start = strInput[0] == 'x' ? 1 : 0;
        var width = start == 1 ? 5 : 3;
        outputString = outputString + Convert.ToChar(int.Parse(strInput.Substring(start, width))).ToString();
        strInput = strInput.Substring(start + width);
      }

      return outputString;
    }

    /// <summary>
    /// Execute the necessary operations in order for encryption or decryption with the RC4 algorithm.
    /// </summary>
    /// <param name="rc4Password">Password.</param>
    /// <param name="provider">Cryptographic service provider that is used.</param>
    /// <param name="hProv">This gets the cryptographycal context.</param>
    /// <param name="hKey">This gets the cryptographic session key.</param>
    /// <returns>False if a problem was detected.</returns>
    private bool RC4GetKey(string rc4Password, int provider, ref IntPtr hProv, ref IntPtr hKey)
    {
      bool result = false;

      if (!(CryptoApi.CryptAcquireContext(ref hProv, null, null, 1, CryptoApi.ProviderCreation.CRYPT_VERIFYCONTEXT)))
      {
        if (Marshal.GetLastWin32Error() == unchecked((int)0x80090016))
        {
          CryptoApi.CryptAcquireContext(ref hProv, null, null, 1, CryptoApi.ProviderCreation.CRYPT_VERIFYCONTEXT | CryptoApi.ProviderCreation.CRYPT_NEWKEYSET);
        }
      }

      if (hProv != IntPtr.Zero)
      {
        IntPtr hHash = IntPtr.Zero;
        if (CryptoApi.CryptCreateHash(hProv, CryptoApi.AlgId.CALG_MD5, IntPtr.Zero, 0, ref hHash))
        {
          byte[] arrayOfBytes = Encoding.Unicode.GetBytes(rc4Password);

          if (CryptoApi.CryptHashData(hHash, arrayOfBytes, arrayOfBytes.Length, 0))
          {
            result = CryptoApi.CryptDeriveKey(hProv, (UInt32)provider, hHash, (0x28 << 16) | 0x01, ref hKey);
          }

          // CryptDestroyHash function
          // http://msdn.microsoft.com/en-us/library/windows/desktop/aa379918.aspx
          CryptoApi.CryptDestroyHash(hHash);
        }
      }

      return (result);
    }

    #endregion
  }
}
