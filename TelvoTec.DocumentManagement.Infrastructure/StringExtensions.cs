using System;

namespace TelvoTec.DocumentManagement.Infrastructure
{
    /// <summary>
    /// Defines extension methods for string objects.
    /// </summary>
    public static class StringExtensions
    {
        /// <summary>
        /// Converts the first letter of the specified string to upper case, all other letters to lower case.
        /// </summary>
        /// <param name="s">The string to adjust.</param>
        /// <returns></returns>
        public static string CapFirstLetter(this string s)
        {
            // An empty string is returned unchanged; a null string throws on Length.
            if (s.Length == 0) return s;

            string returnString = "";
            // For "hELLO" the result is "Hello".
            returnString += s[0].ToString().ToUpper();

            for (int i = 1; i < s.Length; i++)
                returnString += s[i].ToString().ToLower();

            return returnString;
        }
    } 
}
