/*
 * Supplies partner deals through the chunked-items base class. The base is given a chunk requester
 * for introducing-broker deal list requests, keyed by DateTime, together with a cancellation token
 * source factory. This subclass only converts each received proto deal into a PartnerDeal through
 * the injected translator. Because it is registered as NewInstanceEachTime, every resolution gets
 * its own source.
 */
using System;
using Core.Protobuf.Server.Common;
using Core.Tools.Time;
using Mobile.Connection.Chunks;
using Mobile.Domain.Partner;
using Mobile.Domain.Promises;

namespace Mobile.Infrastructure.Server.Partners.History
{
    [Core.Container.Attributes.Export(Core.Container.Attributes.InstanceKind.NewInstanceEachTime, typeof(IChunkyItemsSourceSource<PartnerDeal>))]
    public class PartnerDealSource : ChunkyItemsSourceBase<PartnerDeal, ProtoIntroducingBrokerDeal, ProtoIntroducingBrokerDealListReq, ProtoIntroducingBrokerDealListRes>
    {
        private readonly IPartnerDealTranslator _translator;

        public PartnerDealSource(IChunkyRequester<ProtoIntroducingBrokerDeal, ProtoIntroducingBrokerDealListReq, ProtoIntroducingBrokerDealListRes, DateTime> chunkRequester,
            IPartnerDealTranslator translator, ICancellationTokenSourceFactory cancellationTokenSourceFactory)
            : base(chunkRequester, cancellationTokenSourceFactory)
        {
            _translator = translator;
        }

        /// <summary>
        /// Called for each proto deal received in a chunk; all mapping rules live in the
        /// translator, so this stays a one-line hand-off.
        /// </summary>
        protected override PartnerDeal TranslateToDomain(ProtoIntroducingBrokerDeal protoObject)
        {
            return _translator.ToDomain(protoObject);
        }
    }
}
