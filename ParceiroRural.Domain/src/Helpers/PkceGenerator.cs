/*
 * Creates the PKCE pair for an OAuth authorization-code flow: a random verifier and its S256
 * challenge, which is the base64url SHA-256 of the verifier's UTF-8 bytes. Call
 * GenerateCodeVerifier first, keep the verifier, and send the challenge derived from that same
 * string.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace ParceiroRural.Domain.Helpers
{
    public static class PkceGenerator
    {
        /// <summary>
        /// Gera o code_verifier (lado do client).
        /// </summary>
        public static string GenerateCodeVerifier()
        {
            var bytes = new byte[32]; // 32 bytes → 43 chars em base64url
            using (var rng = RandomNumberGenerator.Create())
            {
                rng.GetBytes(bytes);
            }

            return Base64UrlEncode(bytes);
        }

        /// <summary>
        /// Gera o code_challenge a partir do code_verifier (S256).
        /// </summary>
        public static string GenerateCodeChallenge(string codeVerifier)
        {
            if (string.IsNullOrWhiteSpace(codeVerifier))
                throw new ArgumentException("codeVerifier não pode ser vazio.", nameof(codeVerifier));

            byte[] hash;
            using (var sha256 = SHA256.Create())
            {
                // SHA-256 always gives 32 bytes, so the challenge is 43 characters long, the same
                // as the verifier.
                hash = sha256.ComputeHash(Encoding.UTF8.GetBytes(codeVerifier));
            }

            return Base64UrlEncode(hash);
        }

        private static string Base64UrlEncode(byte[] bytes)
        {
            // Base64url without padding: '+' becomes '-', '/' becomes '_', and '=' is dropped, so
            // 32 bytes give 44 base64 characters ending in one '=' and 43 once it is trimmed.
            return Convert.ToBase64String(bytes)
                .Replace('+', '-')
                .Replace('/', '_')
                .Replace("=", "");
        }
    }
}
