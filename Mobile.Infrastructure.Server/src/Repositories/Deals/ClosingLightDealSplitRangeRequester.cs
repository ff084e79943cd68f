/*
 * Fetches closing light deals for a time range from the server communicator in pages of up to 1000
 * rows and returns them as one collection. Each page's request starts at the execution time of the
 * last deal received. Pages are requested until the server reports no more or the cancellation
 * token is cancelled. A failed request or an inconsistent page turns the whole call into an Error
 * result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Container.Attributes.MetadataAttributes;
using Core.Protobuf.Server.Common;
using Core.Tools.Application.Instrumentation.Log;
using Core.Tools.Cancellation;
using Core.Tools.Tasks;
using Core.Tools.Time;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Connection;
using Mobile.Domain.Connection.Tasks;
using Mobile.Domain.Trade.History;

namespace Mobile.Infrastructure.Server.Repositories.Deals
{
    [Export]
    [ExportType(typeof(IClosingLightDealSplitRangeRequester))]
    public sealed class ClosingLightDealSplitRangeRequester : ReadyStatusWrapper, IClosingLightDealSplitRangeRequester
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("ClosingLightDealSplitRangeRequester");
        private readonly IServerCommunicator _serverCommunicator;

        public ClosingLightDealSplitRangeRequester(IServerCommunicator serverCommunicator)
            : base(serverCommunicator)
        {
            _serverCommunicator = serverCommunicator;
        }

        public async Task<Result<IReadOnlyCollection<ProtoLightClosingDeal>>> RequestItemsAsync(DateTime from, DateTime to, IPublicCancellationToken publicCancellationToken)
        {
            var items = new List<ProtoLightClosingDeal>();
            var hasMore = true;

            // Only the lower bound moves between pages, and to stays fixed. Example: for 09:00 to
            // 18:00, a first page whose last deal executed at 12:30 makes the second request cover
            // 12:30 to 18:00.
            var calculatedFrom = from;

            // Cancellation is checked between pages; if it stops the loop, the deals gathered so
            // far are returned as Ok.
            while (hasMore && !publicCancellationToken.IsCanceled)
            {
                var request = CreateRequest(calculatedFrom, to);

                DealsLogger.Log(
                    $"Will Send ProtoLightDealListReq: [{UnixTimeFormatHelper.GetDateTimeFromMilliseconds(request.FromTimestamp)} -> {UnixTimeFormatHelper.GetDateTimeFromMilliseconds(request.ToTimestamp)}]");

                var task = await _serverCommunicator.SendRequestAsTask<ProtoLightDealListRes>(request, publicCancellationToken);

                if (task.Succeed == false)
                {
                    return new Error<IReadOnlyCollection<ProtoLightClosingDeal>>();
                }

                items.AddRange(task.Response.Deal);

                var lastDealReceived = task.Response.Deal.LastOrDefault();

                hasMore = task.Response.HasMore;

                // With HasMore set but no deal to move the lower bound, the next request would
                // repeat the same range, so the call ends with an error instead.
                if (lastDealReceived == null && hasMore)
                {
                    _logger.DevError("Response has specified HasMore, but there are no deals to calculate new `FromTimestamp`");
                    return new Error<IReadOnlyCollection<ProtoLightClosingDeal>>();
                }

                if (lastDealReceived != null)
                {
                    calculatedFrom = UnixTimeFormatHelper.GetDateTimeFromMilliseconds(lastDealReceived.ExecutionTimestamp);
                }
            }

            return new Ok<IReadOnlyCollection<ProtoLightClosingDeal>>(items);
        }

        private static ProtoLightDealListReq CreateRequest(DateTime from, DateTime to)
        {
            // Both bounds are sent as milliseconds since 1970.
            return new ProtoLightDealListReq
            {
                FromTimestamp = UnixTimeFormatHelper.GetTotalMillisecondsFrom1970(from),
                ToTimestamp = UnixTimeFormatHelper.GetTotalMillisecondsFrom1970(to),
                MaxRows = 1000
            };
        }
    }
}
