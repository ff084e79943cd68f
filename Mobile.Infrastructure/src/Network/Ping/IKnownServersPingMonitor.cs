/*
 * Lets callers force a refresh and read the last results or the last exception, either of which
 * may be null.
 */
using System;

namespace Mobile.Infrastructure.Network.Ping
{
    public interface IKnownServersPingMonitor
    {
        void ForceRefresh();

        KnownServersPingResult? TryGetLastResults();
        Exception TryGetLastException();
    }
}
