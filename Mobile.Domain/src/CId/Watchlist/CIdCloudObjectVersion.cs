using System;

namespace Mobile.Domain.CId.Watchlist
{
    /// <summary>The version the cloud gave an object after a change.</summary>
    public class CIdCloudObjectVersion
    {
        public CIdCloudObjectVersion(long version)
        {
            Version = version;
        }

        public long Version { get; }
    }
}
