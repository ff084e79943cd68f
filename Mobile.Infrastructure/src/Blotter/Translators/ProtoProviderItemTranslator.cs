/*
 * Converts a server strategy provider record into copy strategy event information for a given
 * trader account. It converts percentages and cent amounts, and awaits the ROI list translation
 * before building the result.
 */
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Protobuf.Blotter;
using Core.Protobuf.Common.Extensions;
using Core.Tools.Cancellation;
using Mobile.Domain.Blotter.Events;
using Mobile.Domain.CId.Account;

namespace Mobile.Infrastructure.Blotter.Translators
{
    [Export(ExternallyControlled = true, ImplementsInterface = typeof(IProtoProviderItemTranslator))]
    public sealed class ProtoProviderItemTranslator : IProtoProviderItemTranslator
    {
        private readonly IBlotterRoiListTranslator _blotterRoiListTranslator;

        public ProtoProviderItemTranslator(IBlotterRoiListTranslator blotterRoiListTranslator)
        {
            _blotterRoiListTranslator = blotterRoiListTranslator;
        }

        public async Task<ICopyStrategyEventInfo> Translate(ProtoProviderItem protoProviderItem, ICIdTraderAccount cIdTraderAccount, IPublicCancellationToken cancellationToken)
        {
            // Converted once and used twice: it is passed to the ROI list translator and stored in
            // the result, so both see the same value.
            var allTimeTwroiRate = protoProviderItem.AllTimeTWRoi.ToPercentFromServerPercent();
            // Awaited before the result is built, so a failure or cancellation here means nothing
            // is returned.
            var roi = await _blotterRoiListTranslator.Translate(protoProviderItem.Roi, allTimeTwroiRate, cancellationToken);

            // The two minimum-investment amounts are converted only when their ShouldSerialize
            // check reports the field as set. The fees and the volume fee are always converted.
            return new CopyStrategyEventInfo(roi,
                                              allTimeTwroiRate,
                                              protoProviderItem.DepositCurrency,
                                              protoProviderItem.StrategyProviderName,
                                              protoProviderItem.StrategyProviderId,
                                              protoProviderItem.ToMoneyWithPrecisionIfSpecified(protoProviderItem.MinInvestment, protoProviderItem.ShouldSerializeMinInvestment()),
                                              protoProviderItem.MinInvestmentInUsd.ToMoneyFromCentsIfSpecified(protoProviderItem.ShouldSerializeMinInvestmentInUsd()),
                                              protoProviderItem.ManagementFee.ToPercentFromServerPercent(),
                                              protoProviderItem.PerformanceFee.ToPercentFromServerPercent(),
                                              protoProviderItem.VolumeFee.ToMoneyFromCents(),
                                              cIdTraderAccount);
        }
    }
}
