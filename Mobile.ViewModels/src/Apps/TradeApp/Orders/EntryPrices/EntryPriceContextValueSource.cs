/*
 * Turns the entry price held in a shared context into a nullable decimal value source,
 * invalidating it whenever the context raises ValueChanged and dropping that handler on Dispose.
 */
using Core.Container.Attributes;
using Mobile.Domain.ValueSources;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.EntryPrices
{
  [Export(typeof(IEntryPriceContextValueSource), InstanceKind.PerDependency)]
  public class EntryPriceContextValueSource : ValueSourcePerDependency<decimal?>, IEntryPriceContextValueSource
  {
    private readonly IEntryPriceContext _entryPriceContext;

    public EntryPriceContextValueSource(IEntryPriceContext entryPriceContext) : base(Core.Tools.Threading.ThreadKind.Main)
    {
      _entryPriceContext = entryPriceContext;
      // A null context is accepted: nothing is subscribed, and the value stays null.
      if (_entryPriceContext != null)
      {
        _entryPriceContext.ValueChanged += Invalidate;
      }
    }

    public override void Dispose()
    {
      if (_entryPriceContext != null)
      {
        // The same null check keeps Dispose from failing when no handler was added.
        _entryPriceContext.ValueChanged -= Invalidate;
      }
      base.Dispose();
    }

    protected override decimal? CalculateValue()
    {
      // A null context gives null, and so does a context holding no price.
      return _entryPriceContext?.Value.Value;
    }
  }
}
