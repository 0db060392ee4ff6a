using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Cryptography;
using System.Text;

namespace PluginInterface
{
	/// <summary>
	/// Protects the stored passwords (kernel's user store, Manager's last password). The text is
	/// encrypted with AES-256 under a key derived by PBKDF2 from the product entropy and the machine
	/// name, with a random salt and IV per value, and sealed with an HMAC-SHA256:
	/// base64(salt | iv | cipher | mac). Like the Windows data protection it replaces, a value
	/// opens only on the machine that wrote it.
	/// </summary>
	public static class SecureIt
	{
		private static readonly byte[] entropy = Encoding.Unicode.GetBytes("Salt Is Not A Password");
		private const int SaltSize = 16;
		private const int MacSize = 32;
		private const int Iterations = 10000;

		private static void DeriveKeys(byte[] salt, out byte[] cryptKey, out byte[] macKey)
		{
			byte[] secret = entropy.Concat(Encoding.Unicode.GetBytes(Environment.MachineName)).ToArray();
			using (var kdf = new Rfc2898DeriveBytes(secret, salt, Iterations))
			{
				cryptKey = kdf.GetBytes(32);
				macKey = kdf.GetBytes(32);
			}
		}

		public static string EncryptString(SecureString input)
		{
			byte[] plain = Encoding.Unicode.GetBytes(ToInsecureString(input));
			byte[] salt = new byte[SaltSize];
			using (var rng = RandomNumberGenerator.Create())
				rng.GetBytes(salt);
			DeriveKeys(salt, out byte[] cryptKey, out byte[] macKey);

			using (var aes = Aes.Create())
			{
				aes.Key = cryptKey;
				aes.GenerateIV();
				byte[] cipher;
				using (var encryptor = aes.CreateEncryptor())
					cipher = encryptor.TransformFinalBlock(plain, 0, plain.Length);

				byte[] body = salt.Concat(aes.IV).Concat(cipher).ToArray();
				using (var hmac = new HMACSHA256(macKey))
					return Convert.ToBase64String(body.Concat(hmac.ComputeHash(body)).ToArray());
			}
		}

		/// <summary>
		/// A value that is empty, damaged or written elsewhere gives an empty string.
		/// </summary>
		public static SecureString DecryptString(string encryptedData)
		{
			try
			{
				byte[] data = Convert.FromBase64String(encryptedData);
				int blockSize = 16;
				if (data.Length < SaltSize + blockSize + MacSize)
					return new SecureString();

				byte[] salt = data.Take(SaltSize).ToArray();
				byte[] body = data.Take(data.Length - MacSize).ToArray();
				byte[] mac = data.Skip(data.Length - MacSize).ToArray();
				DeriveKeys(salt, out byte[] cryptKey, out byte[] macKey);
				using (var hmac = new HMACSHA256(macKey))
				{
					byte[] expected = hmac.ComputeHash(body);
					int diff = 0;
					for (int i = 0; i < MacSize; i++)
						diff |= expected[i] ^ mac[i];
					if (diff != 0)
						return new SecureString();
				}

				using (var aes = Aes.Create())
				{
					aes.Key = cryptKey;
					aes.IV = body.Skip(SaltSize).Take(blockSize).ToArray();
					byte[] cipher = body.Skip(SaltSize + blockSize).ToArray();
					using (var decryptor = aes.CreateDecryptor())
						return ToSecureString(Encoding.Unicode.GetString(decryptor.TransformFinalBlock(cipher, 0, cipher.Length)));
				}
			}
			catch (Exception)
			{
				return new SecureString();
			}
		}

		public static SecureString ToSecureString(string input)
		{
			SecureString secure = new SecureString();
			foreach (char c in input ?? string.Empty)
				secure.AppendChar(c);
			secure.MakeReadOnly();
			return secure;
		}

		public static string ToInsecureString(SecureString input)
		{
			if (input == null)
				return string.Empty;
			IntPtr ptr = Marshal.SecureStringToBSTR(input);
			try
			{
				return Marshal.PtrToStringBSTR(ptr);
			}
			finally
			{
				Marshal.ZeroFreeBSTR(ptr);
			}
		}
	}
}
