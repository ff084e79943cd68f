using System;

namespace Mobile.Domain.CId.Watchlist
{
    /// <summary>An object stored in the CId cloud: its key and the version the cloud holds.</summary>
    public class CIdCloudObject
    {
        public CIdCloudObject(string key, long version)
        {
            Key = key;
            Version = version;
        }

        public string Key { get; }

        public long Version { get; }
    }
}
