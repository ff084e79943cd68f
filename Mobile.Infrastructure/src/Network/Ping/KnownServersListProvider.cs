/*
 * Supplies a fixed list of five IP addresses to ping. Each call returns the same static array.
 */
using System.Collections.Generic;
using JetBrains.Annotations;

namespace Mobile.Infrastructure.Network.Ping
{
    [UsedImplicitly]
    public class KnownServersListProvider : IKnownServersListProvider
    {
        private static readonly string[] _ipAddresses
            = {"8.8.8.8", "1.1.1.1", "9.9.9.9", "8.26.56.26", "208.67.222.222"};

        public IReadOnlyCollection<string> GetList()
        {
            return _ipAddresses;
        }
    }
}
