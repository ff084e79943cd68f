/*
 * Fills the results-and-fees card for one deal, once, in the constructor. The values are swaps,
 * three commissions, conversion fee, and gross and net realized profit and loss. Each amount is
 * formatted in the deposit asset through a formatter, which may add a USD line. That formatter is
 * built from the deposit asset, the USD asset and the deal's deposit-to-USD rate. If either asset
 * provider is not ready at construction, every value is set to the NA text and is not recalculated
 * later. Visibility flags and the swaps title come from the providers and are also fixed at
 * construction.
 */
using Mobile.Domain.Deals;
using Mobile.Domain.Assets.DepositAsset;
using Mobile.Domain.Assets;
using Mobile.Domain.Application.Ready;
using Mobile.ViewModels.DealDetails;
using Mobile.ViewModels.Localization;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.DealDetails.ResultsAndFee;
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.ResultsAndFee
{
	public sealed class DealDetailsResultsAndFeeCardViewModel : ViewModel, IDealDetailsResultsAndFeeCardViewModel
	{
		private readonly IDeal _deal;
		private readonly IDepositAssetProvider _depositAssetProvider;
		private readonly IDealDepositToUsdRateProvider _dealDepositToUsdRateProvider;
		private readonly IUsdAssetProvider _usdAssetProvider;
		private readonly IDealDetailsResultsFormatterFactory _resultsFormatterFactory;

		/// <summary>
		/// These start empty but are always overwritten by TryInitializeProperties before the
		/// constructor returns.
		/// </summary>
		public string RealizedSwaps { get; private set; } = string.Empty;
		public string RealizedBrokerCommission { get; private set; } = string.Empty;
		public string RealizedPartnerCommission { get; private set; } = string.Empty;
		public string RealizedCurrencyConversionFee { get; private set; } = string.Empty;
		public string RealizedCopyTradingCommission { get; private set; } = string.Empty;
		public string GrossRealizedPnL { get; private set; } = string.Empty;
		public string NetRealizedPnL { get; private set; } = string.Empty;

		public DealDetailsResultsAndFeeCardViewModel(
			IDeal deal,
			IDepositAssetProvider depositAssetProvider,
			IDealDepositToUsdRateProvider dealDepositToUsdRateProvider,
			IUsdAssetProvider usdAssetProvider,
			IDealDetailsResultsFormatterFactory resultsFormatterFactory,
			IDealDetailsFieldsVisibilityProvider visibilityProvider,
			IBrokerSpecificStringsProvider brokerSpecificStringsProvider)
		{
			_deal = deal;
			_depositAssetProvider = depositAssetProvider;
			_dealDepositToUsdRateProvider = dealDepositToUsdRateProvider;
			_usdAssetProvider = usdAssetProvider;
			_resultsFormatterFactory = resultsFormatterFactory;

			AreSwapsVisible = visibilityProvider.AreSwapsVisible;
			AreCommissionsAndFeesVisible = visibilityProvider.AreCommissionsAndFeesVisible;
			RealizedSwapsTitle = brokerSpecificStringsProvider.RealizedSwaps;

			// Runs once. Nothing here listens for providers becoming ready, so values set to NA
			// stay NA for this instance.
			TryInitializeProperties();
		}
		
		public string RealizedSwapsTitle { get; }
		public bool AreSwapsVisible { get; }
		public bool AreCommissionsAndFeesVisible { get; }

		private void TryInitializeProperties()
		{
			// Both the deposit and USD assets are needed to build the formatter, so if either
			// provider is not ready every field falls back to NA.
			if (!_depositAssetProvider.IsReady || !_usdAssetProvider.IsReady)
			{
				RealizedSwaps = MobileStrings.NA;
				RealizedBrokerCommission = MobileStrings.NA;
				RealizedPartnerCommission = MobileStrings.NA;
				RealizedCopyTradingCommission = MobileStrings.NA;
				RealizedCurrencyConversionFee = MobileStrings.NA;
				GrossRealizedPnL = MobileStrings.NA;
				NetRealizedPnL = MobileStrings.NA;
				return;
			}

			// Partial-close deals use the deal's commissions, while all other impacts use the
			// unrealized commission.
			var commissions = _deal.PositionImpact == PositionImpact.Partial
				? _deal.Commissions
				: _deal.UnrealizedCommission;
			// The rate may be missing, and in that case the formatter leaves out the USD line.
			var dealToUsdConversionRate = _dealDepositToUsdRateProvider.GetToUsdConversionRate(_deal);
			var resultsFormatter = _resultsFormatterFactory.Create(_depositAssetProvider.DepositAsset.Info, _usdAssetProvider.UsdAsset.Info, dealToUsdConversionRate);
			
			// A zero swap shows as a dash. Zero commissions and fees are still formatted as
			// amounts.
			RealizedSwaps = _deal.Swap != decimal.Zero ? resultsFormatter.FormatWithPrecisionAndPrefixAsSign(_deal.Swap) : "–";
			RealizedBrokerCommission = resultsFormatter.FormatWithPrecisionAndPrefixAsSign(commissions.BrokerCommission);
			RealizedPartnerCommission = resultsFormatter.FormatWithPrecisionAndPrefixAsSign(commissions.PartnerCommission);
			RealizedCopyTradingCommission = resultsFormatter.FormatWithPrecisionAndPrefixAsSign(commissions.CopyTradingCommission);
			RealizedCurrencyConversionFee = resultsFormatter.FormatWithPrecisionAndPrefixAsSign(_deal.PnlConversionFee);

			// An Open deal has no realized profit, so both profit values are NA while commissions
			// and fees stay filled.
			if (_deal.PositionImpact == PositionImpact.Open)
			{
				GrossRealizedPnL = MobileStrings.NA;
				NetRealizedPnL = MobileStrings.NA;
				return;
			}

			GrossRealizedPnL = resultsFormatter.FormatWithPrecisionAndPrefixAsSign(_deal.GrossProfit);
			NetRealizedPnL = resultsFormatter.FormatWithPrecisionAndPrefixAsSign(_deal.NetProfit);
		}
	}
}
