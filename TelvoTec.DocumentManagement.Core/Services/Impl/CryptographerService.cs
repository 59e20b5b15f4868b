/*
 * Produces random salts and PBKDF2-SHA512 password hashes, both as Base64 text. The salt string
 * from CreateSalt must be stored with the user and passed back unchanged to GetPasswordHash, since
 * the same password and salt always give the same hash.
 */
using System;
using System.Text;
using TelvoTec.DocumentManagement.Core.Models;
using System.Security.Cryptography;

namespace TelvoTec.DocumentManagement.Core.Services.Impl
{
    public class CryptographerService : ICryptographerService
    {
        public string CreateSalt()
        {
            // 64 random bytes encode to an 88-character Base64 salt string.
            int numBytes = 64;

            using (RNGCryptoServiceProvider randomGenerator = new RNGCryptoServiceProvider())
            {
                byte[] saltBytes = new byte[numBytes];
                randomGenerator.GetBytes(saltBytes);

                return Convert.ToBase64String(saltBytes);
            }
        }

        public string GetPasswordHash(string password, string salt)
        {
            // A fixed suffix is appended to every password before hashing, so any check must hash
            // through this method to match.
            return ComputeHash(password + "hash-pepper.example", salt);
        }

        private string ComputeHash(string valueToHash, string salt)
        {
            // PBKDF2 with HMAC-SHA512 and many iterations, so that each guess at a password is slow.
            int iterations = 210000;

            // The salt's Base64 text, not its raw bytes, is UTF-8 encoded into the key-derivation
            // salt.
            using (Rfc2898DeriveBytes hashAlgorithm = new Rfc2898DeriveBytes(valueToHash, Encoding.UTF8.GetBytes(salt), iterations, HashAlgorithmName.SHA512))
            {
                // 64 derived bytes give an 88-character Base64 hash.
                byte[] hash = hashAlgorithm.GetBytes(64);
                return Convert.ToBase64String(hash);
            }
        }
    }
}
