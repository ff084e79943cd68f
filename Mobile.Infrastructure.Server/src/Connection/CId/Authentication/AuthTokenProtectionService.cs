/*
 * Converts an auth token to and from Base64 text of its UTF-8 bytes, passing null through
 * unchanged.
 */
using System;
using System.Text;

namespace Mobile.Infrastructure.Server.Connection.CId.Authentication
{
    /// <summary>
    /// Encodes the token for storage; Unprotect reverses Protect.
    /// </summary>
    public class AuthTokenProtectionService : IAuthTokenProtectionService
    {
        public string Protect(string authToken)
        {
            // Example: "ab" becomes the bytes 0x61 0x62 and then "YWI=".
            return authToken == null ? null : Convert.ToBase64String(Encoding.UTF8.GetBytes(authToken));
        }

        public string Unprotect(string protectedAuthToken)
        {
            // Text that is not valid Base64 makes Convert.FromBase64String throw a
            // FormatException.
            return protectedAuthToken == null ? null : Encoding.UTF8.GetString(Convert.FromBase64String(protectedAuthToken));
        }
    }
}
