/*
 * Turns a nullable price-deviation value source into three bindable values: the daily change
 * direction, the deviation in pips and the deviation in percent. Each value is a calculated field.
 * Each field's getter reads the deviation through GetPriceDeviation, which keeps the last non-null
 * deviation, so a source that falls back to null keeps showing the previous figures rather than
 * zeros. When the source invalidates, all three fields are refreshed first and
 * ValueSourceInvalidated is raised after them. The view model owns the source, since Dispose both
 * unsubscribes from it and disposes it.
 */
using System;
using Core.Container.Attributes;
using Core.Tools.Extensions;
using Mobile.Domain.Symbols;
using Mobile.Domain.Symbols.Quotes.ValueSources;
using Mobile.Domain.ValueSources;
using Mobile.ViewModels.Apps.TradeApp.Watchlist;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Instrumentation.Threading;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.DailyChange
{
  [Export(typeof(IDailyChangeValueSourceViewModel), InstanceKind.PerDependency)]
  public class DailyChangeValueSourceViewModel : ViewModel, IDailyChangeValueSourceViewModel
  {
    private readonly ICalculatedField<decimal> _priceDeviationInPercentage;

    private readonly ICalculatedField<decimal> _priceDeviationInPips;

    private readonly ICalculatedField<DailyChangeType> _type;

    private readonly IValueSourcePerDependency<PriceDeviation?> _valueSource;
    /// <summary>
    /// Most recent non-null deviation. It stays null until the source first yields a value, and
    /// that is what makes Type report Cache and both numbers report zero.
    /// </summary>
    private PriceDeviation? _lastPriceDeviation;

    public DailyChangeValueSourceViewModel(IValueSourcePerDependency<PriceDeviation?> valueSource)
    {
      _valueSource = valueSource;
      _valueSource.Invalidated += OnValueSourceChanged;
      _type = CalculatedFields.CreateCalculatedField(this, "Type", GetDailyChangeType);
      _priceDeviationInPips = CalculatedFields.CreateCalculatedField(this, "PriceDeviationInPips", GetPriceDeviationPips);
      _priceDeviationInPercentage = CalculatedFields.CreateCalculatedField(this, "PriceDeviationInPercentage", GetPriceDeviationInPercentage);
    }

    private PriceDeviation? PriceDeviation => GetPriceDeviation();

    public DailyChangeType Type => _type.Value;

    public event Action ValueSourceInvalidated;

    public decimal PriceDeviationInPips => _priceDeviationInPips.Value;

    public decimal PriceDeviationInPercentage => _priceDeviationInPercentage.Value;

    private void OnValueSourceChanged()
    {
      _type.Refresh();
      _priceDeviationInPips.Refresh();
      _priceDeviationInPercentage.Refresh();
      ValueSourceInvalidated.Raise();
    }

    private decimal GetPriceDeviationInPercentage()
    {
      if (!PriceDeviation.HasValue)
      {
        return decimal.Zero;
      }

      return PriceDeviation.Value.PriceDeviationInPercentage;
    }

    private decimal GetPriceDeviationPips()
    {
      if (!PriceDeviation.HasValue)
      {
        return decimal.Zero;
      }

      return PriceDeviation.Value.PriceDeviationInPips;
    }

    private DailyChangeType GetDailyChangeType()
    {
      // This is null only before any value has arrived, because the cache is never cleared.
      // Example: a first reading of +12.5 pips gives Positive, and a later null reading still
      // gives Positive from the cached +12.5.
      if (PriceDeviation == null)
      {
        return DailyChangeType.Cache;
      }

      // Zero pips counts as Positive.
      return PriceDeviation.Value.PriceDeviationInPips >= decimal.Zero
        ? DailyChangeType.Positive
        : DailyChangeType.Negative;
    }

    private PriceDeviation? GetPriceDeviation()
    {
      if (_valueSource.Value.HasValue)
      {
        _lastPriceDeviation = _valueSource.Value;
      }

      return _lastPriceDeviation;
    }

    public void Dispose()
    {
      _valueSource.Invalidated -= OnValueSourceChanged;
      _valueSource.Dispose();
    }
  }
}
