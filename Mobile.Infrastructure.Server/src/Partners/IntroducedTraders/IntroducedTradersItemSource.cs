/*
 * Sends one introduced-trader list request for the range, with bounds as milliseconds since 1970,
 * and raises either the translated traders or a failure. A shared counter identifies the newest
 * request, and both new requests and Dispose advance it.
 */
using System;
using System.Linq;
using Core.Protobuf.Server.Common;
using Core.Tools.Extensions;
using Core.Tools.Time;
using Mobile.Domain.Connection;
using Mobile.Domain.Partner;
using Mobile.Domain.Promises;

namespace Mobile.Infrastructure.Server.Partners.IntroducedTraders
{
    /// <summary>
    /// Loads the traders registered within the range in one request. An answer that arrives after
    /// a newer request was made is dropped.
    /// </summary>
    [Core.Container.Attributes.Export(Core.Container.Attributes.InstanceKind.NewInstanceEachTime, typeof(IChunkyItemsSourceSource<IntroducedTrader>))]
    public class IntroducedTradersItemSource : IChunkyItemsSourceSource<IntroducedTrader>
    {
        private readonly IServerCommunicator _serverCommunicator;
        private readonly IIntroducedTraderTranslator _translator;
        /// <summary>
        /// Number of the newest request; only its answer is delivered.
        /// </summary>
        private int _requestNumber;

        public IntroducedTradersItemSource(IServerCommunicator serverCommunicator, IIntroducedTraderTranslator translator)
        {
            _serverCommunicator = serverCommunicator;
            _translator = translator;
        }

        public event Action<IntroducedTrader[]> ItemsLoaded;

        public event Action ItemsLoadingFailed;

        public void RequestItems(DateTime fromTime, DateTime toTime)
        {
            // The number is captured per request; requesting 1 and then 2 leaves _requestNumber at
            // 2, so a late answer to 1 returns early at the check below.
            var requestNumber = ++_requestNumber;
            var request = new ProtoIntroducedTraderListReq
            {
                FromTimestamp = fromTime.GetTotalMillisecondsFrom1970(),
                ToTimestamp = toTime.GetTotalMillisecondsFrom1970()
            };

            _serverCommunicator.SendRequestAsPromise(request).OnCompleted(result =>
            {
                if (requestNumber != _requestNumber)
                {
                    return;
                }

                // A failed result or a response of another type is reported as a loading failure.
                if (result.Succeed && result.Response is ProtoIntroducedTraderListRes response)
                {
                    // All traders arrive in one array, in response order.
                    ItemsLoaded.Raise(response.IntroducedTrader.Select(_translator.ToDomain).ToArray());
                }
                else
                {
                    ItemsLoadingFailed.Raise();
                }
            });
        }

        public void Dispose()
        {
            // Answers still on the way are dropped.
            _requestNumber++;
        }
    }
}
