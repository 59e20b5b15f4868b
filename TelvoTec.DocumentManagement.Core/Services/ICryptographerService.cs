/*
 * Contract for creating password salts and hashing a password with a given salt.
 */
using TelvoTec.DocumentManagement.Core.Models;

namespace TelvoTec.DocumentManagement.Core.Services
{
    public interface ICryptographerService
    {
        string CreateSalt();
        string GetPasswordHash(string password, string salt);
    }
}
