/*
 * Holds one ping run over the known servers: when it started and ended, on the local time
 * service's UTC clock, and one result per server. The monitor fills it only after every address
 * has been pinged.
 */
using System;
using System.Collections.Generic;
using JetBrains.Annotations;

namespace Mobile.Infrastructure.Network.Ping
{
    public readonly struct KnownServersPingResult
    {
        [UsedImplicitly]
        public DateTime StartTimeLocalUtc { get; }

        [UsedImplicitly]
        public DateTime EndTimeLocalUtc { get; }

        [UsedImplicitly]
        public IReadOnlyCollection<CustomPingResult> ServersPingResults { get; }

        public KnownServersPingResult(
            DateTime startTimeLocalUtc,
            DateTime endTimeLocalUtc,
            IReadOnlyCollection<CustomPingResult> serversPingResults)
        {
            StartTimeLocalUtc = startTimeLocalUtc;
            EndTimeLocalUtc = endTimeLocalUtc;
            ServersPingResults = serversPingResults;
        }
    }
}
