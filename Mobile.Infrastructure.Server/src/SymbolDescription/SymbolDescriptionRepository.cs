/*
 * Sends one description request per call, bounded by a 30-second timeout and the caller's token.
 * The HTML and image of a successful answer are wrapped in a private immutable description.
 * Readiness comes from the server communicator through the base wrapper.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Core.Protobuf.Server.Common;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Connection;
using Mobile.Domain.Connection.Tasks;
using Mobile.Domain.SymbolDescription;

namespace Mobile.Infrastructure.Server.SymbolDescription
{
    /// <summary>
    /// Asks the server for a symbol's description; ready with the server connection. A symbol without one, or a
    /// failed request, gives no description.
    /// </summary>
    public class SymbolDescriptionRepository : ReadyStatusWrapper, ISymbolDescriptionRepository
    {
        private static readonly TimeSpan Timeout = TimeSpan.FromSeconds(30);

        private readonly IServerCommunicator _serverCommunicator;

        public SymbolDescriptionRepository(IServerCommunicator serverCommunicator) : base(serverCommunicator)
        {
            _serverCommunicator = serverCommunicator;
        }

        public async Task<GetSymbolDescriptionResult> GetAsync(long symbolId, CancellationToken cancellationToken)
        {
            var result = await _serverCommunicator.SendRequestAsTaskWithTimeout<ProtoSymbolDescriptionRes>(
                new ProtoSymbolDescriptionReq { SymbolId = symbolId }, Timeout, cancellationToken);
            // A failed result is treated as a missing response, so the caller cannot tell it apart
            // from a symbol without a description.
            var response = result.Succeed ? result.Response : null;
            // Only the HTML decides: a response that has an image but null or empty HTML still
            // gives no description.
            return new GetSymbolDescriptionResult(string.IsNullOrEmpty(response?.DescriptionHtml)
                ? null
                : new Description(response.DescriptionHtml, response.Image));
        }

        private sealed class Description : ISymbolDescription
        {
            public Description(string descriptionHtml, byte[] imageByteArray)
            {
                DescriptionHtml = descriptionHtml;
                ImageByteArray = imageByteArray;
            }

            public string DescriptionHtml { get; }

            public byte[] ImageByteArray { get; }
        }
    }
}
