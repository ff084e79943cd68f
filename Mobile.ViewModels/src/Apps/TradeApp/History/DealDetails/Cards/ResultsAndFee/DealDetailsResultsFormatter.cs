/*
 * Formats money amounts in the deposit asset with a sign prefix. When possible it adds a second
 * line with the amount converted to USD. The USD line is left out when there is no USD asset, when
 * the deposit asset is USD, or when there is no conversion rate.
 */
using System;
using Mobile.Domain.Symbols;
using Mobile.ViewModels.Instrumentation.Formatting;

namespace Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.ResultsAndFee
{
	public class DealDetailsResultsFormatter : IDealDetailsResultsFormatter
	{
		private readonly IAssetInfo _depositAsset;
		private readonly IAssetInfo _usdAsset;
		private readonly decimal? _depositToUsdConversionRate;
		private readonly IMoneyFormatter _moneyFormatter;

		public DealDetailsResultsFormatter(IAssetInfo depositAsset, IAssetInfo usdAsset, decimal? depositToUsdConversionRate, IMoneyFormatter moneyFormatter)
		{
			_depositAsset = depositAsset;
			_usdAsset = usdAsset;
			_moneyFormatter = moneyFormatter;
			_depositToUsdConversionRate = depositToUsdConversionRate;
		}

		public string FormatWithPrecisionAndPrefixAsSign(decimal money)
		{
			// The deposit amount always comes first. GetUsdAmountString returns either an empty
			// string or a new line followed by the bracketed USD amount.
			return _moneyFormatter.FormatWithPrecisionAndPrefixAsSign(money, _depositAsset.DisplayName, _depositAsset.Digits) + GetUsdAmountString(money);
		}

		private string GetUsdAmountString(decimal money)
		{
			if (_usdAsset is null)
			{
				return string.Empty;
			}

			// Assets are compared by Id, so a USD deposit never gets a duplicate USD line.
			if (_depositAsset.Id == _usdAsset.Id)
			{
				return string.Empty;
			}

			// Example: money 10 with a rate of 1.1 gives 11, formatted with the USD asset's digits
			// and added as a new line in brackets.
			if (_depositToUsdConversionRate is decimal toUsdConversionRate)
			{
				decimal amountInUsd = money * toUsdConversionRate;
				var amountInUsdString = _moneyFormatter.FormatWithPrecisionAndPrefixAsSign(amountInUsd, _usdAsset.DisplayName, _usdAsset.Digits);
				return Environment.NewLine + "(" + amountInUsdString + ")";
			}

			return string.Empty;
		}
	}
}
