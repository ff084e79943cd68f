/*
 * Exposes a symbol's bid and ask rates in inverted form, each paired with an inverted trend
 * direction. All four values come from value sources built on the same symbol model and wrapped by
 * ToThreadSafeViewModel. The format service is used only for the two rate strings. Dispose
 * releases all four wrapped sources.
 */
using Core.Container.Attributes;
using Mobile.Domain.Symbols;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Symbols.Info;
using Mobile.ViewModels.ValueSources;
using Mobile.ViewModels.ValueSources.Threading;

namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Details
{
	/// <inheritdoc cref="IInvertedRateViewModel" />
	[Export(InstanceKind.FactoryInstance, typeof(IInvertedRateViewModel))]
	public class InvertedRateViewModel : ViewModel, IInvertedRateViewModel
	{
		public InvertedRateViewModel(
			ISymbol symbolModel,
			IInvertedRateFormatService invertedRateFormatService
		)
		{
			// Bid and Ask differ only in the QuoteType passed to the same value source type.
			Bid = new InvertedRateValueSource(symbolModel, QuoteType.Bid, invertedRateFormatService).ToThreadSafeViewModel();
			Ask = new InvertedRateValueSource(symbolModel, QuoteType.Ask, invertedRateFormatService).ToThreadSafeViewModel();

			BidTrendDirection = new InvertedTrendDirectionValueSource(symbolModel, QuoteType.Bid).ToThreadSafeViewModel();
			AskTrendDirection = new InvertedTrendDirectionValueSource(symbolModel, QuoteType.Ask).ToThreadSafeViewModel();
		}

		/// <inheritdoc />
		public IValueSourceViewModel<string> Bid { get; }

		/// <inheritdoc />
		public IValueSourceViewModel<string> Ask { get; }

		/// <inheritdoc />
		public IValueSourceViewModel<Domain.Symbols.Trend.TrendDirection> BidTrendDirection { get; }

		/// <inheritdoc />
		public IValueSourceViewModel<Domain.Symbols.Trend.TrendDirection> AskTrendDirection { get; }

		/// <inheritdoc />
		public void Dispose()
		{
			Bid.Dispose();
			Ask.Dispose();
			BidTrendDirection.Dispose();
			AskTrendDirection.Dispose();
		}
	}
}
