/*
 * Creates random salts and derives password hashes with PBKDF2 over SHA-256.
 */
using System.Security.Cryptography;
using System.Text;

namespace Common.Security
{
    public static class PasswordHash
    {
        private const int Iterations = 100_000;

        /// <summary>
        /// 16 random bytes, Base64-encoded into a 24-character string.
        /// </summary>
        public static string GenerateDynamicSalt()
        {
            return Convert.ToBase64String(RandomNumberGenerator.GetBytes(16));
        }

        public static string CreatePasswordHash(string password, string salt)
        {
            // The salt string's UTF-8 bytes are used, not its Base64-decoded bytes; the same
            // password and salt always give the same 32 bytes, which are 44 Base64 characters.
            byte[] hash = Rfc2898DeriveBytes.Pbkdf2(password, Encoding.UTF8.GetBytes(salt), Iterations, HashAlgorithmName.SHA256, 32);
            return Convert.ToBase64String(hash);
        }
    }
}
