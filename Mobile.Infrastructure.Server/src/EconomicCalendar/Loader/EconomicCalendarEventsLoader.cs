/*
 * Sends one calendar request to the CId server for the given interval and asset names, and turns
 * the reply's news items into domain events through the translator. Readiness mirrors the CId
 * communicator's from construction on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Core.Protobuf.CId.Messages;
using Core.Tools.Cancellation;
using Core.Tools.Time;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.EconomicCalendar;
using Mobile.Domain.EconomicCalendar.TimeFilter;
using Mobile.Infrastructure.Server.Translators;

namespace Mobile.Infrastructure.Server.EconomicCalendar.Loader
{
    /// <summary>
    /// Loads the calendar's events of the given assets over an interval from the CId server
    /// (ProtoCIDGetCalendarReq); ready while the CId communicator is ready.
    /// </summary>
    public class EconomicCalendarEventsLoader : ReadyStatusProviderBase, IEconomicCalendarEventsLoader
    {
        /// <summary>
        /// Each request waits at most 30 seconds for the reply.
        /// </summary>
        private static readonly TimeSpan Timeout = TimeSpan.FromSeconds(30);

        private readonly ICIdCommunicator _cIdCommunicator;
        private readonly INewsTranslator _newsTranslator;

        public EconomicCalendarEventsLoader(ICIdCommunicator cIdCommunicator, INewsTranslator newsTranslator)
        {
            _cIdCommunicator = cIdCommunicator;
            _newsTranslator = newsTranslator;
            // Subscribing before copying the current state means a change that happens in between
            // is not missed.
            _cIdCommunicator.IsReadyChanged += () => IsReady = _cIdCommunicator.IsReady;
            IsReady = _cIdCommunicator.IsReady;
        }

        public async Task<LoadingEconomicCalendarEventsResult> LoadAsync(DateTimeInterval interval, IEnumerable<string> assetNames, IPublicCancellationToken cancellationToken)
        {
            // Interval bounds travel as milliseconds since 1970.
            var request = new ProtoCIDGetCalendarReq
            {
                FromTimestamp = interval.From.GetTotalMillisecondsFrom1970(),
                ToTimestamp = interval.To.GetTotalMillisecondsFrom1970()
            };
            request.AssetName.AddRange(assetNames);
            var result = await _cIdCommunicator.SendRequestAsTaskWithTimeout<ProtoCIDGetCalendarRes>(request, Timeout, cancellationToken);
            if (!result.Succeed)
            {
                // A failed request gives an empty event array, not null, with Succeed false.
                return new LoadingEconomicCalendarEventsResult(false, new IEconomicEventInfo[0]);
            }
            // Every news item is translated in reply order; nothing is filtered by interval here.
            return new LoadingEconomicCalendarEventsResult(true, result.Response.News.Select(_newsTranslator.ToDomain).ToArray());
        }
    }
}
