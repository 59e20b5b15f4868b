using System.Linq;
using System.Text.RegularExpressions;

namespace TelvoTec.DocumentManagement.Infrastructure
{
    /// <summary>
    /// Defines checks on the form of user input.
    /// </summary>
    public static class ValidationHelper
    {
        /// <summary>
        /// Determines whether the specified user name holds only letters, digits, '_' or '.'.
        /// </summary>
        /// <param name="username">The user name to check.</param>
        /// <returns></returns>
        public static bool IsValidUsername(string username)
        {
            return username.All(c => char.IsLetterOrDigit(c) || c == '_' || c == '.');
        }

        /// <summary>
        /// Determines whether the specified string has the form of an e-mail address (name@domain.tld).
        /// </summary>
        /// <param name="email">The e-mail address to check.</param>
        /// <returns></returns>
        public static bool IsValidEmail(string email)
        {
            return Regex.IsMatch(email, @"^[^@\s]+@[^@\s]+\.[^@\s.]+$");
        }
    }
}
