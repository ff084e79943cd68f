using Core.Container.Attributes;
using Mobile.Domain.ValueSources;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.EntryPrices
{
  [Export(typeof(IEntryPriceContextValueSource), InstanceKind.PerDependency)]
  public class EntryPriceContextValueSource : ValueSourcePerDependency<decimal?>, IEntryPriceContextValueSource
  {
    private readonly IEntryPriceContext _entryPriceContext;

    protected override decimal? CalculateValue()
    {
      // A null context gives null, and so does a context holding no price.
      return _entryPriceContext?.Value.Value;
    }
  }
}
