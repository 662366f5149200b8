/*
 * Hashes text with SHA-512 and returns the digest as a hex string.
 */
using System.Security.Cryptography;
using System.Text;

namespace IronBug.Security
{
    public static class EncryptHelper
    {
        /// <summary>
        /// SHA-512 of the UTF-8 text, as lower-case hexadecimal.
        /// </summary>
        public static string ToSha512(this string text)
        {
            using (var sha = SHA512.Create())
            {
                // Null is hashed as the empty string instead of throwing.
                var hash = sha.ComputeHash(Encoding.UTF8.GetBytes(text ?? ""));
                var hex = new StringBuilder(hash.Length * 2);

                foreach (var b in hash)
                {
                    // The x2 format pads each byte to two digits, so the 64-byte digest gives 128
                    // characters.
                    hex.Append(b.ToString("x2"));
                }

                return hex.ToString();
            }
        }
    }
}
