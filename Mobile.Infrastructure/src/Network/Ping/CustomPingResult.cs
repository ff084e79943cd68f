/*
 * Holds the outcome of pinging one address: how many messages went out, how many successful
 * replies came back, the average round trip in milliseconds and the error messages returned. It is
 * an immutable value type, filled once through the constructor.
 */
using System.Collections.Generic;
using JetBrains.Annotations;

namespace Mobile.Infrastructure.Network.Ping
{
    public readonly struct CustomPingResult
    {
        public CustomPingResult(
            string address,
            int messagesSent,
            int successfulRepliesReceived,
            long averageRoundTripMs,
            IReadOnlyCollection<string> returnedErrors)
        {
            MessagesSent = messagesSent;
            SuccessfulRepliesReceived = successfulRepliesReceived;
            AverageRoundTripMs = averageRoundTripMs;
            ReturnedErrors = returnedErrors;
            Address = address;
        }

        [UsedImplicitly]
        public string Address { get; }

        [UsedImplicitly]
        public int MessagesSent { get; }

        [UsedImplicitly]
        public int SuccessfulRepliesReceived { get; }

        [UsedImplicitly]
        public long AverageRoundTripMs { get; }

        [UsedImplicitly]
        public IReadOnlyCollection<string> ReturnedErrors { get; }
    }
}
