/*
 * Requests time-weighted ROI for a follower's trader account, either as a series over a chosen
 * period or as one all-time figure. Both methods assert the main thread and build a request naming
 * the trader by plant and login, plus environment for the series. They return null when the call
 * was cancelled or did not succeed. The series start comes from CreateTimeSpan.
 */
using Core.Container.Attributes;
using Core.Protobuf.Common.Extensions;
using Core.Protobuf.JavaMirror.Messages;
using Core.Tools.Cancellation;
using Core.Tools.Threading.Asserts;
using Core.Tools.Time;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Connection.Tasks;
using Mobile.Domain.CId.Authentication;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Copy.Followers.Roi;
using Mobile.Domain.Copy.Roi;
using Mobile.Domain.Extensions;
using Mobile.Infrastructure.Server.Copy;
using Mobile.Infrastructure.Translators;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace Mobile.Infrastructure.Copy.Followers.Roi
{
    [Export(InstanceKind = InstanceKind.Scope, ScopeTag = "Copy", ExportedType = typeof(IFollowerTimeWeightedRoiRequestService))]
    public class FollowerTimeWeightedRoiRequestService : ReadyStatusWrapper, IFollowerTimeWeightedRoiRequestService
    {
        private readonly ICIdCommunicator _cIdCommunicator;
        private readonly IFollowerTimeWeightedRoiTranslator _roiTranslator;
        private readonly IStrategyRoiPeriodDateCalculator _strategyRoiPeriodDateCalculator;

        public FollowerTimeWeightedRoiRequestService(ICIdCommunicator cIdCommunicator, IFollowerTimeWeightedRoiTranslator roiTranslator,
            IStrategyRoiPeriodDateCalculator strategyRoiPeriodDateCalculator)
            : base(cIdCommunicator)
        {
            ThreadAssert.IsMain();
            _cIdCommunicator = cIdCommunicator;
            _roiTranslator = roiTranslator;
            _strategyRoiPeriodDateCalculator = strategyRoiPeriodDateCalculator;
        }

        public async Task<ITimeWeightedRoi[]> LoadRoiAsync(IFollower follower, StrategyRoiPeriod strategyRoiPeriod, DateTime to,
            IPublicCancellationToken publicCancellationToken)
        {
            ThreadAssert.IsMain();
            // Details may be null, so creationUtcTime can be null; CreateTimeSpan then falls back
            // to the end time.
            var creationUtcTime = follower.StrategyProvider.Details?.CreationUtcTime;
            var timeSpan = CreateTimeSpan(strategyRoiPeriod, creationUtcTime, to);

            var request = new ProtoJMTWRoiByTraderReq()
            {
                FromTimestamp = timeSpan.Date.GetTotalMillisecondsFrom1970(),
                ToTimestamp = to.GetTotalMillisecondsFrom1970(),
            };

            var trader = new ProtoJMTrader()
            {
                PlantId = follower.PlantId,
                TraderLogin = follower.TraderLogin,
                Environment = follower.Environment
            };

            // The request holds a list of traders, but only this follower's trader is added.
            request.Trader.Add(trader);

            var response = await _cIdCommunicator.SendRequestAsTask<ProtoJMTWRoiByTraderRes>(request, publicCancellationToken)
                .HandleCancellation();

            // The response may be null, as the null-conditional check allows. Cancellation, a null
            // response and an unsuccessful response all return null to the caller.
            if (publicCancellationToken.IsCanceled || response?.Succeed != true)
            {
                return null;
            }

            // Each ROI entry in the reply is translated to a domain object, keeping the server's
            // order.
            return response.Response.Roi.Select(_roiTranslator.ToDomain).ToArray();
        }

        public async Task<decimal?> LoadAllTimeRoiAsync(IFollower follower, IPublicCancellationToken publicCancellationToken)
        {
            ThreadAssert.IsMain();

            var request = new ProtoJMGetAllTimeTWRoiByTraderReq()
            {
                PlantId = follower.PlantId,
                TraderLogin = follower.TraderLogin
            };

            var response = await _cIdCommunicator.SendRequestAsTask<ProtoJMGetAllTimeTWRoiByTraderRes>(request, publicCancellationToken)
                .HandleCancellation();

            if (publicCancellationToken.IsCanceled || response?.Succeed != true)
            {
                return null;
            }

            // The all-time figure arrives in cents and is converted to a money value.
            return response.Response.TraderAllTimeTWRoi.ToMoneyFromCents();
        }

        private DateTime CreateTimeSpan(StrategyRoiPeriod strategyRoiPeriod, DateTime? strategyCreationUtcTime, DateTime to)
        {
            if (strategyRoiPeriod == StrategyRoiPeriod.All)
            {
                // Only the All period uses the strategy creation time. For example, with All and
                // no known creation time, the start equals to, so after truncation the request
                // spans from midnight of that day up to to.
                return strategyCreationUtcTime ?? to;
            }

            return _strategyRoiPeriodDateCalculator.CalculateStartDate(to, strategyRoiPeriod);
        }
    }
}
