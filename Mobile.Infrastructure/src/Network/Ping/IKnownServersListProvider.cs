/*
 * Returns the known servers as a read-only collection of strings.
 */
using System.Collections.Generic;

namespace Mobile.Infrastructure.Network.Ping
{
    public interface IKnownServersListProvider
    {
        IReadOnlyCollection<string> GetList();
    }
}
