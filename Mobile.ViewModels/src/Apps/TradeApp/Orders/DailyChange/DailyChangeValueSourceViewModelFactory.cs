/*
 * Builds daily-change view models in one of two ways: from a symbol, by asking the price-deviation
 * factory for its daily-change source, or from a source the caller supplies. In both cases the
 * view model takes ownership of the source, since its Dispose disposes it.
 */
using Core.Container.Attributes;
using Mobile.Domain.Symbols;
using Mobile.Domain.Symbols.Quotes.ValueSources;
using Mobile.Domain.ValueSources;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.DailyChange
{
  [Export(typeof(IDailyChangeValueSourceViewModelFactory))]
  public class DailyChangeValueSourceViewModelFactory : IDailyChangeValueSourceViewModelFactory
  {
    private readonly IPriceDeviationValueSourceFactory _priceDeviationValueSourceFactory;

    public DailyChangeValueSourceViewModelFactory(IPriceDeviationValueSourceFactory priceDeviationValueSourceFactory)
    {
      _priceDeviationValueSourceFactory = priceDeviationValueSourceFactory;
    }

    public IDailyChangeValueSourceViewModel Create(ISymbol symbolModel)
    {
      return new DailyChangeValueSourceViewModel(_priceDeviationValueSourceFactory.CreateDailyChange(symbolModel));
    }

    public IDailyChangeValueSourceViewModel Create(IValueSourcePerDependency<PriceDeviation?> valueSource)
    {
      return new DailyChangeValueSourceViewModel(valueSource);
    }
  }
}
