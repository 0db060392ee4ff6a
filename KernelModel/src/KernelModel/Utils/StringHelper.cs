using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using KernelModel.PluginInterface;

namespace KernelModel.Utils
{
    public static class StringHelper
    {
        /// <summary>
        /// The role of a sentinel's plug-in as it is stored in Sentinel.xml: the number of its
        /// PurposeFlag value (for example "4" for Process).
        /// </summary>
        public static string RoleToString(PurposeFlag role)
        {
            return ((int)role).ToString(System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Reads a role written by RoleToString. Text that is no number gives no role (0).
        /// </summary>
        public static PurposeFlag RoleFromString(string role)
        {
            int value;
            return int.TryParse((role ?? string.Empty).Trim(), out value) ? (PurposeFlag)value : 0;
        }

        /// <summary>
        /// Replaces the characters a file name may not hold by '_'.
        /// </summary>
        public static string ToValidFileName(string name)
        {
            char[] invalid = Path.GetInvalidFileNameChars().Concat(new[] { '\\', '/', ':', '*', '?', '"', '<', '>', '|' }).ToArray();
            return new string((name ?? string.Empty).Select(c => invalid.Contains(c) ? '_' : c).ToArray());
        }

        /// <summary>
        /// Encrypts a password with a key derived from the user name (AES, PBKDF2), as
        /// base64(iv | cipher). FromBeCode gives it back with the same user name.
        /// </summary>
        public static string ToBeCode(string text, string user)
        {
            using (Aes aes = CreateAes(user))
            {
                aes.GenerateIV();
                byte[] plain = Encoding.UTF8.GetBytes(text ?? string.Empty);
                using (ICryptoTransform encryptor = aes.CreateEncryptor())
                    return Convert.ToBase64String(aes.IV.Concat(encryptor.TransformFinalBlock(plain, 0, plain.Length)).ToArray());
            }
        }

        /// <summary>
        /// Decrypts a value written by ToBeCode; a value that does not open with this user name
        /// gives an empty string.
        /// </summary>
        public static string FromBeCode(string code, string user)
        {
            try
            {
                byte[] data = Convert.FromBase64String(code ?? string.Empty);
                using (Aes aes = CreateAes(user))
                {
                    aes.IV = data.Take(16).ToArray();
                    using (ICryptoTransform decryptor = aes.CreateDecryptor())
                        return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(data, 16, data.Length - 16));
                }
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        private static Aes CreateAes(string user)
        {
            Aes aes = Aes.Create();
            using (var kdf = new Rfc2898DeriveBytes(Encoding.UTF8.GetBytes(user ?? string.Empty), Encoding.UTF8.GetBytes("KernelModel.BeCode"), 10000))
                aes.Key = kdf.GetBytes(32);
            return aes;
        }
    }
}
