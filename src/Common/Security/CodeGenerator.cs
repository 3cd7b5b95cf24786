/*
 * Produces short random codes from a cryptographic random generator.
 */
using System.Security.Cryptography;

namespace Common.Security
{
    public static class CodeGenerator
    {
        /// <summary>
        /// The set leaves out I, O, l, o, 0 and 1.
        /// </summary>
        private const string Characters = "ABCDEFGHJKLMNPQRSTUVWXYZabcdefghijkmnpqrstuvwxyz23456789";

        public static string GetSimplePassword()
        {
            // Each of the 8 characters is drawn uniformly from the set above.
            return RandomNumberGenerator.GetString(Characters, 8);
        }
    }
}
