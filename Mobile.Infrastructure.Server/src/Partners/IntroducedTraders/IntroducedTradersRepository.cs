/*
 * Holds the introduced traders and lets their rebate rate be changed. RequestItems loads over the
 * widest span, UnixTimeFormatHelper.Min to Max. UpdateRebate sends an update request and reports
 * the outcome as a ServerResult promise. Rebate-change events pushed by the server are applied to
 * the matching item already in Items.
 */
using System.Linq;
using Core.Protobuf.Server.Common;
using Core.Tools.Time;
using Mobile.Connection.Translators;
using Mobile.Domain.Partner;
using Mobile.Domain.Application.Ready;
using Mobile.Domain.Connection;
using Mobile.Domain.Connection.Promises;
using Mobile.Domain.Promises;
using Mobile.Domain.Repositories.Collections;

namespace Mobile.Infrastructure.Server.Partners.IntroducedTraders
{
    [Core.Container.Attributes.Export(Core.Container.Attributes.InstanceKind.SingleInstance, typeof(IIntroducedTradersRepository))]
    public class IntroducedTradersRepository : CustomRangeRepositoryBase<IntroducedTrader>, IIntroducedTradersRepository
    {
        private readonly IServerCommunicator _serverCommunicator;
        private readonly IServerErrorTranslator _serverErrorTranslator;

        public IntroducedTradersRepository(ISystemReadyMonitor systemReadyMonitor,
            IServerCommunicator serverCommunicator, IChunkyItemsSourceSource<IntroducedTrader> chunkyItemsSourceSource,
            IServerErrorTranslator serverErrorTranslator, IRepositoryItemsCollectionFactory repositoryItemsCollectionFactory)
            : base(systemReadyMonitor, chunkyItemsSourceSource, repositoryItemsCollectionFactory)
        {
            _serverCommunicator = serverCommunicator;
            _serverErrorTranslator = serverErrorTranslator;

            // Registered at construction, so rebate events are handled even before RequestItems;
            // events for traders not yet loaded are dropped in OnRebateUpdated.
            _serverCommunicator.RegisterCallback<ProtoRebateRateUpdatedEvent>(OnRebateUpdated);
        }

        public void RequestItems()
        {
            DoRequestItems(UnixTimeFormatHelper.Min, UnixTimeFormatHelper.Max);
        }

        public IPromise<ServerResult> UpdateRebate(IntroducedTrader trader, int newRebate)
        {
            var request = new ProtoUpdateRebateRateReq
            {
                TraderId = trader.Id,
                RebateRate = newRebate
            };

            // A server failure does not fail this promise. It still completes, carrying success
            // false and the translated error, so callers inspect ServerResult in both cases.
            var resultAction = new Promise<ServerResult>();

            _serverCommunicator.
                SendRequestAsPromise(request).
                OnFailure(response =>
                {
                    var result = new ServerResult(success: false, error: _serverErrorTranslator.Translate(response));
                    resultAction.RaiseCompleted(result);
                }).
                OnSuccess(response =>
                {
                    var result = new ServerResult(success: true, error: null);
                    resultAction.RaiseCompleted(result);
                });

            return resultAction;
        }

        private void OnRebateUpdated(ProtoRebateRateUpdatedEvent obj, string _)
        {
            // This takes the first loaded trader with a matching Id. When none matches, trader is
            // null and the update is skipped.
            var trader = Items.FirstOrDefault(t => t.Id == obj.TraderId);

            trader?.UpdateRebate(obj.RebateRate);
        }
    }
}
