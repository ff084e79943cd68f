/*
 * Converts a stake into a volume: the stake divided by the symbol's pip size, times the
 * quote-to-deposit rate. A null rate gives null.
 */
using Core.Container.Attributes;

namespace Mobile.Domain.Symbols.Quotes.Vwap
{
	[Export(InstanceKind.Singleton, typeof(IStakeToVolumeConversionService))]
	public class StakeToVolumeConversionService : IStakeToVolumeConversionService
	{
		public decimal? Convert(ISymbol symbolModel, decimal stake, decimal? quoteToDepositExchangeRate)
		{
			// For example, a stake of 10 with a pip size of 0.0001 gives 100000, and a rate of 1.2
			// turns that into 120000.
			var volumeInProductCurrency = stake / symbolModel.DigitsInfo.PipSize;

			return quoteToDepositExchangeRate * volumeInProductCurrency;
		}
	}
}
