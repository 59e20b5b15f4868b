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
            int numBytes = 64;

            RNGCryptoServiceProvider randomGenerator = new RNGCryptoServiceProvider();
            byte[] saltBytes = new byte[numBytes];
            randomGenerator.GetBytes(saltBytes);

            return Convert.ToBase64String(saltBytes);
        }

        public string GetPasswordHash(string password, string salt)
        {
            return ComputeHash(password + "hash-pepper.example" + salt);
        }

        private string ComputeHash(string valueToHash)
        {
            HashAlgorithm hashAlgorithm = SHA512.Create();
            byte[] hash = hashAlgorithm.ComputeHash(Encoding.UTF8.GetBytes(valueToHash));
            return Convert.ToBase64String(hash);
        }
    }
}
