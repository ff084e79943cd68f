/*
 * Immutable wrapper holding one token string, set once in the constructor.
 */
namespace Mobile.Domain.CId.Authentication
{
    public class PellaRoTokenResult
    {
        public PellaRoTokenResult(string token)
        {
            Token = token;
        }

        public string Token { get; }
    }
}
