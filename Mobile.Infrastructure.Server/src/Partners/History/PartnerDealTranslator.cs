/*
 * Maps a proto introducing-broker deal into a PartnerDeal. The symbol name is looked up in the
 * lazy symbol repository. The timestamp and filled volume are converted with shared helpers. The
 * money fields are scaled with the deal's own precision and then sign-normalised.
 */
using System;
using Core.Protobuf.Common.Extensions;
using Core.Protobuf.Server.Common;
using Core.Tools.Time;
using Mobile.Domain.Partner;
using Mobile.Domain.Repositories;

namespace Mobile.Infrastructure.Server.Partners.History
{
    [Core.Container.Attributes.Export(Core.Container.Attributes.InstanceKind.SingleInstance, typeof(IPartnerDealTranslator))]
    public class PartnerDealTranslator : IPartnerDealTranslator
    {
        private readonly ILazyLightSymbolRepository _symbolRepository;

        public PartnerDealTranslator(ILazyLightSymbolRepository symbolRepository)
        {
            _symbolRepository = symbolRepository;
        }

        public PartnerDeal ToDomain(ProtoIntroducingBrokerDeal protoObject)
        {
            var id = protoObject.DealId;
            // If the repository returns no symbol for the id, the name falls back to the text of
            // protoObject.GetId() instead of being null.
            var symbol = _symbolRepository.GetSymbolById(protoObject.SymbolId)?.Name ?? protoObject.GetId().ToString();
            var time = UnixTimeFormatHelper.GetDateTimeFromMilliseconds(protoObject.ExecutionTimestamp);
            // FilledVolume goes through ToMoneyFromCents to produce the lot volume passed to the
            // domain object.
            var volumeLots = protoObject.FilledVolume.ToMoneyFromCents();
            var ibCommissionPaid = protoObject.IbCommissionsPaid;
            // The three commission-type amounts are made non-negative after scaling, so any sign
            // sent by the server is dropped.
            var ibCommission = Math.Abs(protoObject.ToMoneyWithPrecision(protoObject.IntroducingBrokerCommission));
            var pocketCommission = Math.Abs(protoObject.ToMoneyWithPrecision(protoObject.PocketCommission));
            var pocketMarkup = Math.Abs(protoObject.ToMoneyWithPrecision(protoObject.PocketMarkup));
            // The rebate is always made zero or negative: a scaled value of 1.5 or -1.5 both
            // become -1.5.
            var rebate = -Math.Abs(protoObject.ToMoneyWithPrecision(protoObject.Rebate));
            
            return new PartnerDeal(protoObject.Login, id, symbol, time, volumeLots, ibCommissionPaid, ibCommission,
                pocketCommission, pocketMarkup, rebate);
        }
    }
}
