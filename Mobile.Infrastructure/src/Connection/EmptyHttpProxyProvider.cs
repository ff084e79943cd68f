/*
 * Supplies a wrapped proxy that routes nothing through a proxy: every URI is reported as bypassed,
 * and GetProxy hands back the same URI. Credentials can be set and read but are excluded from
 * serialization.
 */
using Mobile.Connection.Connection;
using System;
using System.Net;

namespace Mobile.Infrastructure.Connection
{
    public class EmptyHttpProxyProvider : IHttpProxyProvider
    {
        public IWebProxyWrapper Create()
        {
            // A new proxy instance is built on each call.
            var proxy = new EmptyWebProxy();
            return new WebProxyWrapper(proxy);
        }

        [Serializable]
        private sealed class EmptyWebProxy : IWebProxy
        {
            [NonSerialized]
            private ICredentials _credentials;

            public ICredentials Credentials
            {
                get { return _credentials; }
                set { _credentials = value; }
            }

            public Uri GetProxy(Uri uri)
            {
                return uri;
            }

            public bool IsBypassed(Uri uri)
            {
                return true;
            }
        }
    }
}
