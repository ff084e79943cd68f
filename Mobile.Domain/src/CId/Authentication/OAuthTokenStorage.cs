/*
 * Keeps one OAuth token in memory and is registered under IOAuthTokenStorage. Set replaces the
 * token, Clear sets it to null, and nothing is written anywhere else.
 */
using Core.Container.Attributes;


namespace Mobile.Domain.CId.Authentication
{
    [Export(default(InstanceKind), new[] { typeof(IOAuthTokenStorage) })]
    public class OAuthTokenStorage : IOAuthTokenStorage
    {
        public string Token { get; private set; }

        public void Set(string token)
        {
            Token = token;
        }

        public void Clear()
        {
            Token = null;
        }
    }
}
