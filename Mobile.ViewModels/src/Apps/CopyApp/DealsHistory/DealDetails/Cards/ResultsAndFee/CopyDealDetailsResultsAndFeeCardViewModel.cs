/*
 * Formats the realized results and fees of a copy deal into display strings once, at construction,
 * using a formatter built for the given currency. Every amount comes from ClosePositionDetail, and
 * when that detail is missing all seven values become a dash. The visibility flags and the swaps
 * title are copied from the providers at the same time and never refreshed.
 */
using Mobile.Domain.Copy.StrategyProviders.History;
using Mobile.Domain.Symbols;
using Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.ResultsAndFee;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.DealDetails;
using Mobile.ViewModels.DealDetails.ResultsAndFee;
using Mobile.ViewModels.Localization;

namespace Mobile.ViewModels.Apps.CopyApp.DealsHistory.DealDetails.Cards.ResultsAndFee;

public sealed class CopyDealDetailsResultsAndFeeCardViewModel : ViewModel, IDealDetailsResultsAndFeeCardViewModel
{
    public CopyDealDetailsResultsAndFeeCardViewModel(
        ICopyDeal deal,
        IAssetInfo depositCurrencyInfo,
        IDealDetailsResultsFormatterFactory resultsFormatterFactory,
        IDealDetailsFieldsVisibilityProvider visibilityProvider,
        IBrokerSpecificStringsProvider brokerSpecificStringsProvider)
    {
        // The formatter is built from the currency info the factory passes in, which the page
        // receives as ProviderCurrencyInfo.
        var formatter = resultsFormatterFactory.Create(depositCurrencyInfo, null, 0);

        if (deal.ClosePositionDetail is not null)
        {
            // Only swaps are dashed when zero. A Swap of 0 shows "–", while a Commission of 0
            // still goes through the formatter and shows a formatted zero.
            RealizedSwaps = deal.ClosePositionDetail.Swap != 0 ? formatter.FormatWithPrecisionAndPrefixAsSign(deal.ClosePositionDetail.Swap) : "–";
            RealizedBrokerCommission = formatter.FormatWithPrecisionAndPrefixAsSign(deal.ClosePositionDetail.Commission);
            GrossRealizedPnL = formatter.FormatWithPrecisionAndPrefixAsSign(deal.ClosePositionDetail.Profit);
            NetRealizedPnL = formatter.FormatWithPrecisionAndPrefixAsSign(deal.ClosePositionDetail.NetProfit);
            RealizedPartnerCommission = formatter.FormatWithPrecisionAndPrefixAsSign(deal.ClosePositionDetail.IntroducingBrokerCommission);
            RealizedCurrencyConversionFee = formatter.FormatWithPrecisionAndPrefixAsSign(deal.ClosePositionDetail.PnlConversionRate);
            RealizedCopyTradingCommission = formatter.FormatWithPrecisionAndPrefixAsSign(deal.ClosePositionDetail.MirroringCommission);
        }
        else
        {
            // Without a close detail there are no amounts to format, so each value is a dash
            // rather than a formatted zero.
            RealizedSwaps = "–";
            GrossRealizedPnL = "–";
            NetRealizedPnL = "–";
            RealizedBrokerCommission = "–";
            RealizedPartnerCommission = "–";
            RealizedCurrencyConversionFee = "–";
            RealizedCopyTradingCommission = "–";
        }

        AreSwapsVisible = visibilityProvider.AreSwapsVisible;
        AreCommissionsAndFeesVisible = visibilityProvider.AreCommissionsAndFeesVisible;
        // The swaps row title is broker-specific; this view model supplies no other row titles.
        RealizedSwapsTitle = brokerSpecificStringsProvider.RealizedSwaps;
    }

    public string RealizedSwaps { get; }

    public string RealizedSwapsTitle { get; }

    public bool AreSwapsVisible { get; }


    public string RealizedBrokerCommission { get; }

    public string RealizedPartnerCommission { get; }

    public string RealizedCurrencyConversionFee { get; }

    public string RealizedCopyTradingCommission { get; }

    public bool AreCommissionsAndFeesVisible { get; }


    public string GrossRealizedPnL { get; }

    public string NetRealizedPnL { get; }
}
