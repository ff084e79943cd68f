/*
 * Loads a follower's equity and balance history for a ROI period from the server and converts it
 * into an array of domain Equity points. It waits for the communicator to be ready, takes the
 * server's current UTC date to work out where the period starts, and requests the history by
 * trader login and plant. It returns null, rather than throwing, when cancelled, when server time
 * is unknown, or when the reply is missing or failed.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.Connection.Tasks;
using Mobile.Domain.Copy.Equity;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Copy.Followers.Equity;
using Mobile.Domain.Copy.Roi;
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.Domain.Extensions;
using Mobile.Domain.Time;
using Core.Container.Attributes;
using Core.Protobuf.Common.Extensions;
using Core.Protobuf.JavaMirror.Messages;
using Core.Tools.Cancellation;
using Core.Tools.Extensions;
using Core.Tools.Threading.Asserts;
using Core.Tools.Time;

namespace Mobile.Infrastructure.Copy.Followers.Equity
{
    [Export(instanceKind: InstanceKind.Singleton, "Copy", typeof(IFollowerFinancialHistoryRequestService))]
    public sealed class FollowerFinancialHistoryRequestService : ReadyStatusWrapper, IFollowerFinancialHistoryRequestService
    {
        private readonly ICIdCommunicator _cidCommunicator;
        private readonly Infrastructure.Server.Copy.IStrategyRoiPeriodDateCalculator _strategyRoiPeriodDateCalculator;
        private readonly ITimeService _timeService;

        public FollowerFinancialHistoryRequestService(ICIdCommunicator cidCommunicator, ITimeService timeService,
            Infrastructure.Server.Copy.IStrategyRoiPeriodDateCalculator strategyRoiPeriodDateCalculator) :
            base(cidCommunicator, timeService)
        {
            _cidCommunicator = cidCommunicator;
            _timeService = timeService;
            _strategyRoiPeriodDateCalculator = strategyRoiPeriodDateCalculator;
        }

        public async Task<Domain.Copy.Equity.Equity[]?> LoadFinancialHistoryAsync(IFollower follower, StrategyRoiPeriod strategyRoiPeriod,
            IPublicCancellationToken cancellationToken)
        {
            ThreadAssert.IsMain();

            // Waits for readiness instead of failing as the copy requests do. Cancellation is then
            // checked explicitly and yields null.
            await _cidCommunicator.ReadyAsync(cancellationToken)
                .HandleCancellation();

            if (cancellationToken.IsCanceled)
            {
                return null;
            }

            var utcNow = _timeService.ServerUtcNow;

            // The period start cannot be worked out without server time, so nothing is requested
            // yet.
            if (utcNow == null)
            {
                return null;
            }

            var now = utcNow.Value.Date;
            // For All, the start is the strategy's creation time when its details are known,
            // otherwise today's date. If Details is null, only history from today is requested.
            // Any other period is passed to the calculator together with today's date.
            var periodStartDate = strategyRoiPeriod != StrategyRoiPeriod.All ? _strategyRoiPeriodDateCalculator.CalculateStartDate(now, strategyRoiPeriod) : follower.StrategyProvider.Details?.CreationUtcTime ?? now.Date;

            var financialHistoryRequest = new ProtoJMGetTraderFinancialHistoryReq
            {
                FromTimestamp = periodStartDate.Date.GetTotalMillisecondsFrom1970(),
                TraderLogin = follower.TraderLogin,
                PlantId = follower.PlantId
            };

            var financialHistoryResponse = await _cidCommunicator
                .SendRequestAsTask<ProtoJMGetTraderFinancialHistoryRes>(financialHistoryRequest, cancellationToken)
                .HandleCancellation();

            // The null-conditional check covers both a missing reply and a failed one; either
            // returns null.
            if (financialHistoryResponse?.Succeed != true)
            {
                return null;
            }

            var followerEquities = TranslateResponse(financialHistoryResponse.Response);

            return followerEquities;
        }

        /// <summary>
        /// Converts each entry in server order. The timestamp is converted from milliseconds, and
        /// the equity, balance, min and max amounts are converted from cents and then cast to
        /// double.
        /// </summary>
        private Domain.Copy.Equity.Equity[] TranslateResponse(ProtoJMGetTraderFinancialHistoryRes response)
        {
            var equitiesArray = response.FinancialHistory
                .Select(entry =>
                    new Domain.Copy.Equity.Equity(entry.Timestamp.GetDateTimeFromMilliseconds(), (double)entry.Equity.ToMoneyFromCents(),
                        (double)entry.Balance.ToMoneyFromCents(), (double)entry.MinEquity.ToMoneyFromCents(),
                        (double)entry.MaxEquity.ToMoneyFromCents()))
                .ToArray();

            return equitiesArray;
        }
    }
}
