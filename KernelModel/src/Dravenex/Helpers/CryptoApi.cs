using System;
using System.Runtime.InteropServices;

namespace Dravenex.Helpers
{
  /// <summary>
  /// The CryptoAPI functions of advapi32 that FenritorCrypto calls (Windows only).
  /// </summary>
  internal static class CryptoApi
  {
    /// <summary>
    /// These are ALG_ID values passed unchanged to CryptCreateHash and CryptDeriveKey, so the
    /// numbers must stay as CryptoAPI defines them.
    /// </summary>
    public enum AlgId : uint
    {
      CALG_MD5 = 0x00008003,
      CALG_RC4 = 0x00006801
    }

    [Flags]
    public enum ProviderCreation : uint
    {
      CRYPT_NEWKEYSET = 0x00000008,
      /// <summary>
      /// [Flags] lets these be combined with |. With CRYPT_VERIFYCONTEXT, pszContainer must be
      /// null.
      /// </summary>
      CRYPT_VERIFYCONTEXT = 0xF0000000
    }

    /// <summary>
    /// Every import sets SetLastError, so after a false return read Marshal.GetLastWin32Error
    /// before making any other call. CharSet.Unicode binds this to CryptAcquireContextW.
    /// </summary>
    [DllImport("advapi32.dll", CharSet = CharSet.Unicode, SetLastError = true)]
    public static extern bool CryptAcquireContext(ref IntPtr hProv, string pszContainer, string pszProvider, int dwProvType, ProviderCreation dwFlags);

    [DllImport("advapi32.dll", SetLastError = true)]
    public static extern bool CryptCreateHash(IntPtr hProv, AlgId algid, IntPtr hKey, int dwFlags, ref IntPtr phHash);

    [DllImport("advapi32.dll", SetLastError = true)]
    public static extern bool CryptHashData(IntPtr hHash, byte[] pbData, int dwDataLen, int dwFlags);

    [DllImport("advapi32.dll", SetLastError = true)]
    public static extern bool CryptDeriveKey(IntPtr hProv, AlgId algid, IntPtr hBaseData, int dwFlags, ref IntPtr phKey);

    /// <summary>
    /// This is the same export as above, but it takes an ALG_ID that AlgId does not list, without a
    /// cast.
    /// </summary>
    [DllImport("advapi32.dll", SetLastError = true)]
    public static extern bool CryptDeriveKey(IntPtr hProv, uint algid, IntPtr hBaseData, int dwFlags, ref IntPtr phKey);

    /// <summary>
    /// pdwDataLen goes in as the data length and comes back as the number of bytes written.
    /// dwBufLen is the capacity of pbData.
    /// </summary>
    [DllImport("advapi32.dll", SetLastError = true)]
    public static extern bool CryptEncrypt(IntPtr hKey, IntPtr hHash, bool final, int dwFlags, byte[] pbData, ref int pdwDataLen, int dwBufLen);

    [DllImport("advapi32.dll", SetLastError = true)]
    public static extern bool CryptDecrypt(IntPtr hKey, int hHash, int final, int dwFlags, byte[] pbData, ref int pdwDataLen);

    [DllImport("advapi32.dll", SetLastError = true)]
    public static extern bool CryptDestroyHash(IntPtr hHash);

    [DllImport("advapi32.dll", SetLastError = true)]
    public static extern bool CryptDestroyKey(IntPtr hKey);

    /// <summary>
    /// Destroy hashes and keys before releasing the context they came from.
    /// </summary>
    [DllImport("advapi32.dll", SetLastError = true)]
    public static extern bool CryptReleaseContext(IntPtr hProv, int dwFlags);
  }
}
