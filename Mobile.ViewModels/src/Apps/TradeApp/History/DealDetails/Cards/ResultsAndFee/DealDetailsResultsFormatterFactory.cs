/*
 * Single shared factory that creates a results formatter for each deal's assets and rate, and
 * gives each one the same money formatter.
 */
using Core.Container.Attributes;
using Mobile.Domain.Symbols;
using Mobile.ViewModels.Instrumentation.Formatting;

namespace Mobile.ViewModels.Apps.TradeApp.History.DealDetails.Cards.ResultsAndFee
{
	[Export(InstanceKind.Singleton, typeof(IDealDetailsResultsFormatterFactory))]
	public class DealDetailsResultsFormatterFactory : IDealDetailsResultsFormatterFactory
	{
		private readonly IMoneyFormatter _moneyFormatter;

		public DealDetailsResultsFormatterFactory(IMoneyFormatter moneyFormatter)
		{
			_moneyFormatter = moneyFormatter;
		}

		public IDealDetailsResultsFormatter Create(IAssetInfo depositAsset, IAssetInfo usdAsset, decimal? depositToUsdConversionRate)
		{
			return new DealDetailsResultsFormatter(depositAsset, usdAsset, depositToUsdConversionRate, _moneyFormatter);
		}
	}
}
